/*
 * Does the same per-frame selection as PlayerModel: one of five men by the first set Arrow flag
 * and one of five bulls by the first set Background flag, read from GameManager.GM. Here each
 * background shows a single bull object rather than a pair. If no flag in a group is set, that
 * group is left as it was.
 */
using UnityEngine;

public class PlayerWinModel : MonoBehaviour
{
    public GameObject Man1;
    public GameObject Man2;
    public GameObject Man3;
    public GameObject Man4;
    public GameObject Man5;
    public GameObject Bull1;
    public GameObject Bull2;
    public GameObject Bull3;
    public GameObject Bull4;
    public GameObject Bull5;

    /// <summary>
    /// Reading GM in Update means a choice saved in another scene shows on the first frame here,
    /// and GM must already exist or this throws.
    /// </summary>
    void Update()
    {
        // Earlier flags win: with Arrow2 and Arrow5 both set, Man2 shows.
        if (GameManager.GM.Arrow1)
        {
            Man1.SetActive(true);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow2)
        {
            Man1.SetActive(false);
            Man2.SetActive(true);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow3)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(true);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow4)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(true);
            Man5.SetActive(false);
        }
        else if (GameManager.GM.Arrow5)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(true);
        }
        // Example: with only Background4 set, Bull4 is shown and Bull1, Bull2, Bull3 and Bull5 are
        // hidden.
        if (GameManager.GM.Background1)
        {
            Bull1.SetActive(true);
            Bull2.SetActive(false);
            Bull3.SetActive(false);
            Bull4.SetActive(false);
            Bull5.SetActive(false);
        }
        else if (GameManager.GM.Background2)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(true);
            Bull3.SetActive(false);
            Bull4.SetActive(false);
            Bull5.SetActive(false);
        }
        else if (GameManager.GM.Background3)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(false);
            Bull3.SetActive(true);
            Bull4.SetActive(false);
            Bull5.SetActive(false);
        }
        else if (GameManager.GM.Background4)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(false);
            Bull3.SetActive(false);
            Bull4.SetActive(true);
            Bull5.SetActive(false);
        }
        else if (GameManager.GM.Background5)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(false);
            Bull3.SetActive(false);
            Bull4.SetActive(false);
            Bull5.SetActive(true);
        }
    }
}
