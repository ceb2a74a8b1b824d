using UnityEngine;

/// <summary>
/// The player's cart in the single race. Each tap on the on-screen button pushes it along +z.
/// </summary>
public class Player : MonoBehaviour {
	public bool GameRunning;
	public bool Rotate;
	public float ScoreTimer;
	public float Acceleration;
	public Rigidbody rb;
	public ComputerPlayer comp;
	public GameController MC;

	bool Finished;
	float Timer;

	// Counts the game before it runs: the first-game check, the unlock labels and the shop read these.
	void Start () {
		GameManager.GM.TimesGameStarted++;
		GameManager.GM.TimesSingle++;
		GameManager.GM.Save ();
	}

	public void Accelerate () {
		if (GameRunning == true) {
			rb.AddForce (0f, 0f, Acceleration);
		}
	}

	void FixedUpdate () {
		// The race time stops once the cart passes z 1630.
		if (GameRunning == true && transform.position.z < 1630) {
			ScoreTimer += Time.deltaTime;
		}
		// Same drag as the computer's cart.
		if (transform.position.z < 1630) {
			rb.drag = (rb.velocity.z * 0.0025f);
		} else if (transform.position.z > 1630) {
			rb.drag = 2;
		}
		// The win is reported once, and only if the player is past 1630 while the computer is not.
		if (transform.position.z > 1630 && GameRunning == true && comp.transform.position.z < 1630 && Finished == false) {
			MC.GameWin ();
			Finished = true;
		}
		// Two seconds after crossing, the race ends; the camera swings here unless the computer's swing has started.
		if (transform.position.z > 1630) {
			Timer += Time.deltaTime;
			if (Timer >= 2) {
				if (comp.Rotate == false) {
					Rotate = true;
				}
				GameRunning = false;
			}
		}
	}
}
