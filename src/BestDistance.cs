/*
 * Writes the stored best time, in seconds, as mm:ss into this object's Text at Start and on each
 * SetScore call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class BestDistance : MonoBehaviour
{
    public int FontSize;
    Text BestScoreText;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        SetScore();
    }
    public void SetScore()
    {
        // A BestScore of 75.6 gives 1 and 15, shown as 01:15.
        int minutes = Mathf.FloorToInt(GameManager.GM.BestScore / 60f);
        int seconds = Mathf.FloorToInt(GameManager.GM.BestScore % 60f);
        BestScoreText = gameObject.GetComponent<Text>();
        BestScoreText.text = string.Format("{0:00}", minutes) + ":" + string.Format("{0:00}", seconds);
    }
}
