/*
 * Destroys any object tagged Bird that touches this one, either through a trigger or through a
 * solid collision.
 */
using UnityEngine;

public class Barrier : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.tag == "Bird")
        {
            Destroy(target.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Bird")
        {
            Destroy(coll.gameObject);
        }
    }
}
