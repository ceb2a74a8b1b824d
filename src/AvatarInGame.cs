/*
 * Shows the saved avatar choice once, at start: GameManager.GM.Avatar values 1 to 8 pick
 * AvatarImage entries 0 to 7 for the Current image.
 */
using UnityEngine;
using UnityEngine.UI;
public class AvatarInGame : MonoBehaviour
{
    public Image Current;

    public Sprite[] AvatarImage;




    /// <summary>
    /// Runs only once, so a later change to Avatar isn't shown here. A value outside 1 to 8 leaves
    /// Current's sprite as it was set in the scene.
    /// </summary>
    void Start()
    {
       if(GameManager.GM.Avatar == 1)
        {
            Current.sprite = AvatarImage[0];
        }
       else if(GameManager.GM.Avatar == 2)
        {
            Current.sprite = AvatarImage[1];
        }
       else if (GameManager.GM.Avatar == 3)
        {
            Current.sprite = AvatarImage[2];
        }
       else if (GameManager.GM.Avatar == 4)
        {
            Current.sprite = AvatarImage[3];
        }
       else if (GameManager.GM.Avatar == 5)
        {
            Current.sprite = AvatarImage[4];
        }
       else if (GameManager.GM.Avatar == 6)
        {
            Current.sprite = AvatarImage[5];
        }
       else if (GameManager.GM.Avatar == 7)
        {
            Current.sprite = AvatarImage[6];
        }
       else if (GameManager.GM.Avatar == 8)
        {
            Current.sprite = AvatarImage[7];
        }
    }  
}
