/*
 * Each time the object is enabled, a fresh random value from 0 to 1 is written into its Animator's
 * Offset float parameter.
 */
using UnityEngine;
using System;

public class AnimatioOffset : MonoBehaviour
{
    Animator anim;
    float Offset;

    void OnEnable()
    {
        anim = gameObject.GetComponent<Animator>();
        Offset = UnityEngine.Random.Range(0f, 1f);
        anim.SetFloat("Offset", Offset);
    }
    
   
    void Update()
    {
        
    }
}
