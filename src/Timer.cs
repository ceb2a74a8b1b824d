/*
 * Counts down five seconds of unscaled time on this object's Text and hides the parent at zero;
 * ResetTimer restarts and reshows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour 
{
	private Text ScoreText;
	public float TimerT;

	void Start()
	{
		ScoreText = gameObject.GetComponent<Text>();
		TimerT = 5;
	}

	void Update()
	{
		if (TimerT > 0) 
		{
			TimerT -= Time.unscaledDeltaTime;
		} 
		else if (TimerT == 0 || TimerT < 0)
		{
			transform.parent.gameObject.SetActive (false);
		}
		// The cast truncates toward zero, so 4.7 shows 4 and -0.02 shows 0.
		int tim = (int)TimerT;
		ScoreText.text = tim.ToString("D");
	}

	public void ResetTimer()
	{
		TimerT = 5;
		transform.parent.gameObject.SetActive (true);
	}

	public void TurnOff()
	{
		transform.parent.gameObject.SetActive (false);
	}
}
