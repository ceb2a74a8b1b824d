/*
 * Runs the race camera through phases in Update. It first glides from FinishPoint toward
 * StartPoint, then zooms onto the player, which starts the countdown. After that it either follows
 * the player in a third- or first-person view or swings round to whichever racer has its Rotate
 * flag set. The flags CameraIntro, Out and Timer carry the phase from frame to frame, and Timer
 * makes the countdown and MC.StartTimer run once.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement : MonoBehaviour {

	public Player playerscript;
	public ComputerPlayer comp;
	public Vector3 FinishPoint;
	public Vector3 StartPoint;
	public bool Timer;

	public bool CameraIntro;
	public bool Out;
	public bool Third;
	public bool First;
	public SoundManager SM;
	public GameController MC;
	// Use this for initialization
	void Start () {
		
		transform.position = FinishPoint;
		transform.rotation = Quaternion.Euler (9.238001f, -143.558f, 0.831f);

		CameraIntro = true;
		Third = true;
		First = false;
		SM.StartCoroutine ("PlayCameraAnnouncer");
		
	}
	
	// Update is called once per frame
	void Update () {
		if (CameraIntro == true) {
			IntroMovement ();
		} 
		// Between z 350 and 370 the intro glide gives way to ZoomIn, until the camera drops below
		// 350 and Out is set.
		if (transform.position.z < 370) {
			if (transform.position.z > 350 && Timer == false && playerscript.GameRunning == false && Out == false) {
				CameraIntro = false;
				ZoomIn ();
			} 
		}

		if (transform.position.z < 350 && playerscript.GameRunning == false ) {
			Out = true;
		}
			
		// Timer guards this block so the countdown coroutine and MC.StartTimer fire a single time.
		if(Out == true && Timer == false ){
			SM.StartCoroutine ("PlayCountdown");
			MC.StartTimer ();
			Timer = true;
		}
		if (playerscript.GameRunning == true && playerscript.Rotate == false) {
			CameraIntro = false;
			FollowPlayer ();
		}


		if (playerscript.Rotate == true || comp.Rotate == true) {
			RotateCamera ();
		}
	}

	public void IntroMovement(){
		// Moves 5% of the remaining gap each frame, so it slows as it nears StartPoint: 100 units
		// away becomes 95, then 90.25.
		transform.position = Vector3.Lerp (transform.position, StartPoint, 0.05f);
	}
	public void ZoomIn(){
		Vector3 EndPoint = new Vector3 (playerscript.transform.position.x + 5.12f, playerscript.transform.position.y + 3.2f, playerscript.transform.position.z + 9.75f);
		transform.position = Vector3.MoveTowards(transform.position, EndPoint, 0.4f);
	}
	public void RotateCamera(){
		
		if (playerscript.Rotate == true) {
			Vector3 EndPoint = new Vector3 (playerscript.transform.position.x + 2.71f, playerscript.transform.position.y +2.73f, playerscript.transform.position.z + 7.8f);
			transform.position = Vector3.MoveTowards(transform.position, EndPoint, 0.02f);

		} else if (comp.Rotate == true ) {
			Vector3 EndPoint = new Vector3 (comp.transform.position.x + 2.71f, comp.transform.position.y + 2.73f, comp.transform.position.z + 7.8f);
			transform.position = Vector3.MoveTowards(transform.position, EndPoint, 0.04f);

	}
		// Turns at most 0.1 degree per call toward the fixed end angle, whichever racer is being
		// approached.
		transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (9.16500f, -157.634f, -1.431f), 0.1f);
		}

	public void FollowPlayer(){
		if (Third == true) {
			
			// insideUnitCircle is a Vector2, so in the Vector3 shake z is 0 and only x and y
			// jitter, by up to 0.05 units.
			Vector3 shake = Random.insideUnitCircle * 0.05f;
			float xPos = playerscript.transform.position.x + 5.12f;
			float yPos = playerscript.transform.position.y + 3.20f;
			float zPos = playerscript.transform.position.z + 9.75f;

			// No shake is added while the game is paused at timeScale 0 or once GameRunning is
			// false.
			if (playerscript.GameRunning == true && Time.timeScale > 0) {
				transform.position = new Vector3 (xPos + shake.x, yPos + shake.y, zPos + shake.z);
			} else {
				transform.position = new Vector3 (xPos, yPos, zPos);
			}
		
			transform.rotation = Quaternion.Euler (9.238001f, -143.558f, 0.831f);
		} else if (First == true) {
	
			Vector3 shake = Random.insideUnitCircle * 0.01f;
			float xPos2 = playerscript.transform.position.x;
			float yPos2 = playerscript.transform.position.y + 1.725f;
			float zPos2 = playerscript.transform.position.z + 0.3f;

			if (playerscript.GameRunning == true && Time.timeScale > 0) {
				transform.position = new Vector3 (xPos2 + shake.x, yPos2 + shake.y, zPos2 + shake.z);
			} else {
				transform.position = new Vector3 (xPos2, yPos2, zPos2);
			}
		
			transform.rotation = Quaternion.Euler (0, 0, 0);
		}
	}
	/// <summary>
	/// Toggles between the two views. If neither flag is set, nothing changes.
	/// </summary>
	public void ChangeCamera(){
		if (Third == true) {
			First = true;
			Third = false;
		} else if (First == true) {
			Third = true;
			First = false;
		}
	}
	public IEnumerator Wait(float seconds) {
		yield return new WaitForSeconds(seconds);
	}
}
