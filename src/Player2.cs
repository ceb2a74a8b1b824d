using UnityEngine;

/// <summary>
/// The second cart of the local race. Passing z 1630 before Player1 loses the race for Player1.
/// </summary>
public class Player2 : MonoBehaviour {
	public bool GameRunning;
	public bool Rotate;
	public float Acceleration;
	public Rigidbody rb;
	public Player1 player1;
	public LocalManager MC;

	bool Finished;
	float Timer;

	public void Accelerate () {
		if (GameRunning == true) {
			rb.AddForce (0f, 0f, Acceleration);
		}
	}

	void FixedUpdate () {
		if (transform.position.z < 1630) {
			rb.drag = (rb.velocity.z * 0.0025f);
		} else if (transform.position.z > 1630) {
			rb.drag = 2;
		}
		if (transform.position.z > 1630 && GameRunning == true && player1.transform.position.z < 1630 && Finished == false) {
			MC.GameLose ();
			Finished = true;
		}
		if (transform.position.z > 1630) {
			Timer += Time.deltaTime;
			if (Timer >= 2) {
				if (player1.Rotate == false) {
					Rotate = true;
				}
				GameRunning = false;
			}
		}
	}
}
