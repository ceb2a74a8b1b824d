using UnityEngine;
using UnityEngine.UI;
public class Bull2Unlock : MonoBehaviour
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
        // The three ints add first, left to right, and only then is "/25" appended: 3 + 4 + 5
        // shows "12/25".
        UnlockText.text = GameManager.GM.WinsLocal + GameManager.GM.WinsSingle + GameManager.GM.WinsOnline + "/25";
    }
}
