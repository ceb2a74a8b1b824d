/*
 * Counts each local game in the saved totals, pushes the cart along z while GameRunning, and times
 * the race until z 1630. It reports a win to LocalManager once, and two seconds after crossing it
 * ends the race and takes the camera swing unless Player2 already has.
 */
using UnityEngine;

/// <summary>
/// The first cart of the local race. Passing z 1630 before Player2 wins the race.
/// </summary>
public class Player1 : MonoBehaviour {
	public bool GameRunning;
	public bool Rotate;
	public float ScoreTimer;
	public float Acceleration;
	public Rigidbody rb;
	public Player2 player2;
	public LocalManager MC;

	bool Finished;
	float Timer;

	void Start () {
		GameManager.GM.TimesGameStarted++;
		GameManager.GM.TimesLocal++;
		GameManager.GM.Save ();
	}

	public void Accelerate () {
		if (GameRunning == true) {
			rb.AddForce (0f, 0f, Acceleration);
		}
	}

	void FixedUpdate () {
		if (GameRunning == true && transform.position.z < 1630) {
			ScoreTimer += Time.deltaTime;
		}
		if (transform.position.z < 1630) {
			// Drag grows with speed: at 40 units a second along z, it is 0.1.
			rb.drag = (rb.velocity.z * 0.0025f);
		} else if (transform.position.z > 1630) {
			rb.drag = 2;
		}
		if (transform.position.z > 1630 && GameRunning == true && player2.transform.position.z < 1630 && Finished == false) {
			MC.GameWin ();
			Finished = true;
		}
		if (transform.position.z > 1630) {
			Timer += Time.deltaTime;
			if (Timer >= 2) {
				if (player2.Rotate == false) {
					Rotate = true;
				}
				GameRunning = false;
			}
		}
	}
}
