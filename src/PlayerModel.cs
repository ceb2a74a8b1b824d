/*
 * Each frame, shows the man object that matches the first set Arrow flag on GameManager.GM and the
 * pair of bull objects that matches the first set Background flag, hiding the others in each
 * group. Because it polls every frame, a choice changed elsewhere appears on the next frame with
 * no call needed. When no flag in a group is set, that group keeps whatever was last shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerModel : MonoBehaviour
{
    public GameObject Man1;
    public GameObject Man2;
    public GameObject Man3;
    public GameObject Man4;
    public GameObject Man5;
    public GameObject Bull1;
    public GameObject Bull1_5;
    public GameObject Bull2;
    public GameObject Bull2_5;
    public GameObject Bull3;
    public GameObject Bull3_5;
    public GameObject Bull4;
    public GameObject Bull4_5;
    public GameObject Bull5;
    public GameObject Bull5_5;
    public Image CurrentMan;
    public Image CurrentBull;
    public Sprite[] DotImage;

    // Update is called once per frame
    void Update()
    {
        // The else-if chain sets precedence: if Arrow1 and Arrow3 were both true, only Man1 would
        // show.
        if (GameManager.GM.Arrow1)
        {
            Man1.SetActive(true);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow2)
        {
            Man1.SetActive(false);
            Man2.SetActive(true);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow3)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(true);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow4)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(true);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow5)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(true);
        }
        // The background chain runs independently of the arrow chain above, so both groups update
        // on every frame.
        if(GameManager.GM.Background1){
            // Each background turns on two objects together, BullN and BullN_5; Background2, for
            // example, shows Bull2 and Bull2_5 and hides the other eight.
            Bull1.SetActive(true);
            Bull1_5.SetActive(true);
            Bull2.SetActive(false);
            Bull2_5.SetActive(false);
            Bull3.SetActive(false);
            Bull3_5.SetActive(false);
            Bull4.SetActive(false);
            Bull4_5.SetActive(false);
            Bull5.SetActive(false);
            Bull5_5.SetActive(false);
        }else if(GameManager.GM.Background2){
            Bull1.SetActive(false);
            Bull1_5.SetActive(false);
            Bull2.SetActive(true);
            Bull2_5.SetActive(true);
            Bull3.SetActive(false);
            Bull3_5.SetActive(false);
            Bull4.SetActive(false);
            Bull4_5.SetActive(false);
            Bull5.SetActive(false);
            Bull5_5.SetActive(false);
        }else if(GameManager.GM.Background3){
            Bull1.SetActive(false);
            Bull1_5.SetActive(false);
            Bull2.SetActive(false);
            Bull2_5.SetActive(false);
            Bull3.SetActive(true);
            Bull3_5.SetActive(true);
            Bull4.SetActive(false);
            Bull4_5.SetActive(false);
            Bull5.SetActive(false);
            Bull5_5.SetActive(false);
        }else if(GameManager.GM.Background4){
            Bull1.SetActive(false);
            Bull1_5.SetActive(false);
            Bull2.SetActive(false);
            Bull2_5.SetActive(false);
            Bull3.SetActive(false);
            Bull3_5.SetActive(false);
            Bull4.SetActive(true);
            Bull4_5.SetActive(true);
            Bull5.SetActive(false);
            Bull5_5.SetActive(false);
        }else if(GameManager.GM.Background5){
            Bull1.SetActive(false);
            Bull1_5.SetActive(false);
            Bull2.SetActive(false);
            Bull2_5.SetActive(false);
            Bull3.SetActive(false);
            Bull3_5.SetActive(false);
            Bull4.SetActive(false);
            Bull4_5.SetActive(false);
            Bull5.SetActive(true);
            Bull5_5.SetActive(true);
        }
    }
}
