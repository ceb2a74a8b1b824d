/*
 * Drives a camera through a race intro, then follows whichever of two players is ahead. Start
 * places it at FinishPoint and Update eases it toward StartPoint; between z 350 and 370 it zooms
 * toward player1, and once below 350 or after StartRace it sets Out, which plays the countdown
 * sound and calls MC.StartTimer once, guarded by Timer. While player1's GameRunning is set it
 * follows the leader; when either player rotates it moves to that player and halts player1's run
 * each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocalCamera : MonoBehaviour
{
    public Player1 player1;
    public Player2 player2;
    public Vector3 FinishPoint;
    public Vector3 StartPoint;
    public bool Timer;
    public bool CameraIntro;
    public bool Out;
    public bool Selection;
    public LocalManager MC;
    public SoundManager SM;

    // Use this for initialization
    void Start()
    {
        transform.position = FinishPoint;
        transform.rotation = Quaternion.Euler(9.238001f, -143.558f, 0.831f);
        CameraIntro = true;
        SM.StartCoroutine("PlayCameraAnnouncer");
    }
    /// <summary>
    /// Setting Out skips the rest of the intro: the next Update starts the countdown if it has not
    /// started.
    /// </summary>
    public void StartRace()
    {
        Out = true;
    }
    void Update()
    {
        if (CameraIntro)
        {
            IntroMovement();
        }
        
        if (transform.position.z < 370)
        {
            if (transform.position.z > 350 && !Timer)
            {
                if (!player1.GameRunning && !Out)
                {
                    CameraIntro = false;
                    ZoomIn();
                }
            }
        }
        if (transform.position.z < 350 && !player1.GameRunning && !Out)
        {
            Out = true;
        }
        // Timer latches, so the countdown sound and MC.StartTimer happen only once.
        if (Out && !Timer)
        {
            SM.StartCoroutine("PlayCountdown");
            MC.StartTimer();
            Timer = true;
        }
        if (player1.GameRunning && !player1.Rotate)
        {
            CameraIntro = false;
            Selection = false;
            if (!player1.Rotate || !player2.Rotate)
            {
                FollowPlayer();
            }
        }
        if (player1.Rotate || player2.Rotate)
        {
            RotateCamera();
            player1.GameRunning = false;
        }
    }

    /// <summary>
    /// Lerp with 0.05 covers 5% of the remaining gap each frame, so 100 units left become 95, then
    /// 90.25; the speed depends on frame rate.
    /// </summary>
    public void IntroMovement()
    {
        transform.position = Vector3.Lerp(transform.position, StartPoint, .05f);
    }
    public void ZoomIn()
    {
        Vector3 target = new Vector3(player1.transform.position.x + 5.12f, player1.transform.position.y + 3.2f, player1.transform.position.z + 9.75f);
        // MoveTowards steps at most 0.4 units per frame and stops on the target without overshoot.
        transform.position = Vector3.MoveTowards(transform.position, target, .4f);
    }
    public void RotateCamera()
    {

        if (player1.Rotate)
        {
            Vector3 target = new Vector3(player1.transform.position.x + 2.71f, player1.transform.position.y + 2.73f , player1.transform.position.z + 7.8f);
            transform.position = Vector3.MoveTowards(transform.position, target, .02f);
        }
        else if (player2.Rotate)
        {
            Vector3 target = new Vector3(player2.transform.position.x + 2.71f, player2.transform.position.y + 2.73f, player2.transform.position.z + 7.8f);
            transform.position = Vector3.MoveTowards(transform.position, target, .04f);
        }
       
        // RotateTowards turns at most 0.1 degrees per frame toward the fixed end rotation.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(9.165f, -157.634f, -1.431f), .1f);
    }
    public void FollowPlayer()
    {
        // Small random shake added every frame, each axis with its own part.
        Vector3 offsetPos = Random.insideUnitCircle * 0.05f;
        // The player with the larger z is followed, and a tie goes to player1; both branches set
        // the same rotation.
        if (player1.transform.position.z >= player2.transform.position.z)
        {
            float targetX = player1.transform.position.x + 5.12f;
            float targetY = player1.transform.position.y + 3.2f;
            float targetZ = player1.transform.position.z + 9.89f;
            transform.position = new Vector3(targetX + offsetPos.x, targetY + offsetPos.y, targetZ + offsetPos.z);
            transform.rotation = Quaternion.Euler(9.238001f, -143.558f, 0.831f);
        }
        else if(player1.transform.position.z < player2.transform.position.z)
        {
            float targetX = player2.transform.position.x + 13.64f;
            float targetY =  player2.transform.position.y + 3.257493f;
            float targetZ = player2.transform.position.z + 9.89f;
            transform.position = new Vector3(targetX + offsetPos.x, targetY + offsetPos.y, targetZ + offsetPos.z);
            transform.rotation = Quaternion.Euler(9.238001f, -143.558f, 0.831f);
        }
    }

    public IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}
