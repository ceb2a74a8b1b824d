/*
 * Mirrors the computer racer's random looks onto a second set of models. Every frame it reads
 * ComputerPlayer's ManLevel and BullLevel, shows the one man and one bull whose number matches,
 * and hides the other four of each. Unlike in ComputerPlayer, each bull level here maps to a
 * single object rather than a pair.
 */
using UnityEngine;

public class ComputerWinModel : MonoBehaviour
{
    public ComputerPlayer computer;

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
    /// Checking every frame lets the models catch up whenever the levels are set. A level of 0, as
    /// before ComputerPlayer.Start runs, or any value outside 1 to 5 leaves the current models
    /// untouched.
    /// </summary>
    void Update()
    {
        // Level n shows Mann. For example, ManLevel 3 activates Man3 and deactivates Man1, Man2,
        // Man4 and Man5.
        if (computer.ManLevel == 1)
        {
            Man1.SetActive(true);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (computer.ManLevel == 2)
        {
            Man1.SetActive(false);
            Man2.SetActive(true);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (computer.ManLevel == 3)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(true);
            Man4.SetActive(false);
            Man5.SetActive(false);
        }
        else if (computer.ManLevel == 4)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(true);
            Man5.SetActive(false);
        }
        else if (computer.ManLevel == 5)
        {
            Man1.SetActive(false);
            Man2.SetActive(false);
            Man3.SetActive(false);
            Man4.SetActive(false);
            Man5.SetActive(true);
        }

        // The bull chain works the same way and is independent of the man chain, so any of the 25
        // pairings can appear.
        if (computer.BullLevel == 1)
        {
            Bull1.SetActive(true);
            Bull2.SetActive(false);

            Bull3.SetActive(false);
            Bull4.SetActive(false);
            Bull5.SetActive(false);
        }
        else if (computer.BullLevel == 2)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(true);

            Bull3.SetActive(false);
            Bull4.SetActive(false);
            Bull5.SetActive(false);
        }
        else if (computer.BullLevel == 3)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(false);

            Bull3.SetActive(true);
            Bull4.SetActive(false);
            Bull5.SetActive(false);
        }
        else if (computer.BullLevel == 4)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(false);

            Bull3.SetActive(false);
            Bull4.SetActive(true);
            Bull5.SetActive(false);
        }
        else if (computer.BullLevel == 5)
        {
            Bull1.SetActive(false);
            Bull2.SetActive(false);

            Bull3.SetActive(false);
            Bull4.SetActive(false);
            Bull5.SetActive(true);
        }
    }
}
