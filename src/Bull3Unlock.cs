using UnityEngine;
using UnityEngine.UI;
public class Bull3Unlock : MonoBehaviour
{

    Text UnlockText;
    // Start is called before the first frame update
    void Start()
    {
        SetScore();
    }
    /// <summary>
    /// Public so the text can be refreshed after Start. The Text is looked up again on each call.
    /// </summary>
    public void SetScore()
    {
        UnlockText = gameObject.GetComponent<Text>();
        // The count is not capped, so the text can read above the target, e.g. "63/50".
        UnlockText.text = GameManager.GM.TimesGameStarted + "/50";
    }
}
