/*
 * Ends the race when a tagged racer reaches the finish, through either a 2D trigger or a 2D
 * collision. A Player tag clears GameRunning and calls GC.GameWin, and a Computer tag clears it
 * and calls GC.GameLose.
 */
using UnityEngine;


public class FinishLine : MonoBehaviour
{
    public Player playerscript;

    public GameController GC;

    private void OnTriggerEnter2D(Collider2D target)
    {

        print("Collision!");
        if (target.tag == "Player")
        {
            print("Collision!");
            // GameWin and GameLose count the result and save it.
            playerscript.GameRunning = false;

            GC.GameWin();
        }
        if (target.tag == "Computer")
        {
            playerscript.GameRunning = false;

            GC.GameLose();
        }
    }

    /// <summary>
    /// Does the same as the trigger handler, for colliders that aren't triggers.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            print("Collision!");
            playerscript.GameRunning = false;

            GC.GameWin();
        }
        if (coll.gameObject.tag == "Computer")
        {
            playerscript.GameRunning = false;

            GC.GameLose();
        }
    }
}
