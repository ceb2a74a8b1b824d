/*
 * Drives the computer racer. Start picks a random man level and bull level and shows only the
 * matching models. FixedUpdate pushes the rigidbody forward in timed bursts while the player's
 * GameRunning is true and handles the finish past z 1630, and Update switches the run animations
 * on speed. Crossing 1630 ahead of the player calls MC.GameLose once. Two seconds later the race
 * stops, and this racer may take the camera turn through Rotate.
 */
using UnityEngine;

public class ComputerPlayer : MonoBehaviour {
	public Player playerscript;
	public float Acceleration;
	public float HumanStrength;
	public float BullStrength;

	[HideInInspector] public Transform playerTransform;
	public Rigidbody rb;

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

	public GameObject DustTrail;
	/// <summary>
	/// Both levels are 1 to 5 after Start. ComputerWinModel reads them to show the same models.
	/// </summary>
	public int ManLevel;
	public int BullLevel;
	public Animator Rope1;
	public Animator Rope2;
	public Animator PlayerAn;
	public Animator CartAn;
	public Animator BullAn;
	public Animator Bull2An;
	public Animator CartWheelAn;
	

	/// <summary>
	/// Time gathered since the last push. It is reset to 0 after each Accelerate call.
	/// </summary>
	float DelayTimer;
	public float Delay;

	public GameController MC;

	public ParticleSystem dust;

	void Awake ()
	{
		playerTransform = GetComponent<Transform> ();
	}

	void Start () {
		// The int overload excludes its upper bound, so Range(1,6) yields 1 to 5.
		ManLevel = UnityEngine.Random.Range(1,6);
		BullLevel = UnityEngine.Random.Range(1,6);

		if(ManLevel == 1){
			Man1.SetActive(true);
			Man2.SetActive(false);
			Man3.SetActive(false);
			Man4.SetActive(false);
			Man5.SetActive(false);
		} else if(ManLevel == 2){
			Man1.SetActive(false);
			Man2.SetActive(true);
			Man3.SetActive(false);
			Man4.SetActive(false);
			Man5.SetActive(false);
		} else if (ManLevel == 3){
			Man1.SetActive(false);
			Man2.SetActive(false);
			Man3.SetActive(true);
			Man4.SetActive(false);
			Man5.SetActive(false);
		} else if(ManLevel == 4){
			Man1.SetActive(false);
			Man2.SetActive(false);
			Man3.SetActive(false);
			Man4.SetActive(true);
			Man5.SetActive(false);
		} else if(ManLevel == 5){
			Man1.SetActive(false);
			Man2.SetActive(false);
			Man3.SetActive(false);
			Man4.SetActive(false);
			Man5.SetActive(true);
		}

		// Each bull level turns on a pair of objects, BullN and BullN_5, and turns off the other
		// eight.
		if(BullLevel == 1){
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
		} else if(BullLevel == 2){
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
		} else if(BullLevel == 3){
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
		} else if(BullLevel == 4){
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
		} else if(BullLevel == 5){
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
		Finished = false;
		Rotate = false;


	}

	public void Accelerate() {
		if (playerscript.GameRunning == true) {
			// The z force is the product of the three factors. For example, 10 × 1.2 × 1.5 gives
			// 18 per push.
			rb.AddForce (0f, 0f, Acceleration * BullStrength * HumanStrength);
		}
	}

	// Update is called once per frame
	void Update () {
		// Above 1 unit per second along z every run animation is on. The dust trail is switched on
		// only here and is not switched off in this class.
		if(rb.velocity.z > 1){
			Rope1.SetBool("Run", true);
			Rope2.SetBool("Run", true);
			PlayerAn.SetBool("Run", true);
			BullAn.SetBool("Run", true);
			Bull2An.SetBool("Run", true);
			CartAn.SetBool("Run", true);
			CartWheelAn.SetBool("Run", true);
			DustTrail.SetActive(true);
			ParticleSystem.MainModule mainModule = dust.main;
			mainModule.loop = true;
				
		} else if(rb.velocity.z <= 1){
			Rope1.SetBool("Run", false);
			Rope2.SetBool("Run", false);
			PlayerAn.SetBool("Run", false);
			BullAn.SetBool("Run", false);
			Bull2An.SetBool("Run", false);
			CartAn.SetBool("Run", false);
			CartWheelAn.SetBool("Run", false);
		}
	}
	bool Finished;
	public bool Rotate;
	void FixedUpdate() {
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so pushes come about every Delay
		// seconds of game time.
		DelayTimer += Time.deltaTime;
		if(DelayTimer >= Delay && playerscript.GameRunning == true){
			Accelerate();
			DelayTimer = 0;
		}
		if (gameObject.transform.position.z < 1630 ) {
			// Before the finish, drag grows with speed: 40 units per second gives 0.1. Past 1630 a
			// drag of 2 brakes the cart, and at exactly 1630 the drag is left unchanged.
			rb.drag = (rb.velocity.z * 0.0025f);
		} else if (gameObject.transform.position.z > 1630){
			rb.drag = 2;
		}
		if (gameObject.transform.position.z > 1630 &&  playerscript.GameRunning == true){
			// Finished makes the loss fire only once, even though this check runs every physics
			// step.
			if(playerscript.transform.position.z < 1630 && Finished == false){
				MC.GameLose ();
				Finished = true;
			}
		}
		if (gameObject.transform.position.z > 1630 ){
			Timer += Time.deltaTime;
		// Two seconds past 1630, the camera turn goes to this racer only if the player isn't
		// already rotating. The dust also stops looping, and the race ends.
		if(Timer >= 2){
			if(playerscript.Rotate == false){
			Rotate = true;
			}
			ParticleSystem.MainModule mainModule = dust.main;
				mainModule.loop = false;
		
			playerscript.GameRunning = false;
		}
		}
	}
	float Timer;
}
