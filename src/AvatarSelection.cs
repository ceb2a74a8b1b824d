/*
 * Drives an eight-choice avatar picker. The button handlers write the choice to
 * GameManager.GM.Avatar, show its sprite at once and save it. Update then reads that shared value
 * every frame to move the AvatarSelected marker onto the matching slot and keep the Current sprite
 * in line. Avatar n always pairs with slot Avatarn and with AvatarImage[n - 1], so the array needs
 * at least eight entries.
 */
using UnityEngine;
using UnityEngine.UI;
public class AvatarSelection : MonoBehaviour
{
    /// <summary>
    /// Slot markers for the eight choices. Only their positions are read, to place the
    /// AvatarSelected marker.
    /// </summary>
    public Transform Avatar1;
    public Transform Avatar2;
    public Transform Avatar3;
    public Transform Avatar4;
    public Transform Avatar5;
    public Transform Avatar6;
    public Transform Avatar7;
    public Transform Avatar8;

    public GameObject AvatarSelected;
    public Image Current;

    /// <summary>
    /// Indexed from zero: entry 0 is avatar 1 and entry 7 is avatar 8.
    /// </summary>
    public Sprite[] AvatarImage;
   

    
    /// <summary>
    /// Because it polls every frame, Avatar values set from anywhere are reflected here. A value
    /// outside 1 to 8 leaves the marker and the sprite where they were.
    /// </summary>
    void Update()
    {
        if(GameManager.GM.Avatar ==1)
        {
            AvatarSelected.transform.position = Avatar1.transform.position;
            Current.sprite = AvatarImage[0];
        }
        else if(GameManager.GM.Avatar ==2)
        {
            AvatarSelected.transform.position = Avatar2.transform.position;
            Current.sprite = AvatarImage[1];
        }
        else if (GameManager.GM.Avatar == 3)
        {
            AvatarSelected.transform.position = Avatar3.transform.position;
            Current.sprite = AvatarImage[2];
        }
        else if (GameManager.GM.Avatar == 4)
        {
            AvatarSelected.transform.position = Avatar4.transform.position;
            Current.sprite = AvatarImage[3];
        }
        else if (GameManager.GM.Avatar == 5)
        {
            AvatarSelected.transform.position = Avatar5.transform.position;
            Current.sprite = AvatarImage[4];
        }
        else if (GameManager.GM.Avatar == 6)
        {
            AvatarSelected.transform.position = Avatar6.transform.position;
            Current.sprite = AvatarImage[5];
        }
        else if (GameManager.GM.Avatar == 7)
        {
            AvatarSelected.transform.position = Avatar7.transform.position;
            Current.sprite = AvatarImage[6];
        }
        else if (GameManager.GM.Avatar == 8)
        {
            AvatarSelected.transform.position = Avatar8.transform.position;
            Current.sprite = AvatarImage[7];
        }
    }

    /// <summary>
    /// Every SelectAvatar handler takes the same three steps. For example, SelectAvatar3 stores 3,
    /// shows AvatarImage[2] and saves, and the next Update moves the marker to Avatar3.
    /// </summary>
    public void SelectAvatar1()
    {
        GameManager.GM.Avatar = 1;
        Current.sprite = AvatarImage[0];
        GameManager.GM.Save();
    }
    public void SelectAvatar2()
    {
        GameManager.GM.Avatar = 2;
        Current.sprite = AvatarImage[1];
        GameManager.GM.Save();
    }
    public void SelectAvatar3()
    {
        GameManager.GM.Avatar = 3;
        Current.sprite = AvatarImage[2];
        GameManager.GM.Save();
    }
    public void SelectAvatar4()
    {
        GameManager.GM.Avatar = 4;
        Current.sprite = AvatarImage[3];
        GameManager.GM.Save();
    }
    public void SelectAvatar5()
    {
        GameManager.GM.Avatar = 5;
        Current.sprite = AvatarImage[4];
        GameManager.GM.Save();
    }
    public void SelectAvatar6()
    {
        GameManager.GM.Avatar = 6;
        Current.sprite = AvatarImage[5];
        GameManager.GM.Save();
    }
    public void SelectAvatar7()
    {
        GameManager.GM.Avatar = 7;
        Current.sprite = AvatarImage[6];
        GameManager.GM.Save();
    }
    public void SelectAvatar8()
    {
        GameManager.GM.Avatar = 8;
        Current.sprite = AvatarImage[7];
        GameManager.GM.Save();
    }
}
