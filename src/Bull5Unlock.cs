using UnityEngine;
using UnityEngine.UI;
public class Bull5Unlock : MonoBehaviour
{

    Text UnlockText;
    // Start is called before the first frame update
    void Start()
    {
        SetScore();
    }
    public void SetScore()
    {
        UnlockText = gameObject.GetComponent<Text>();
        UnlockText.text = GameManager.GM.TimesOnline + "/25";
    }
}
