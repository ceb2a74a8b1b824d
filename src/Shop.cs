/*
 * Keeps the shop screen in step with the unlock and selection flags held on GameManager.GM. Start
 * runs the ten Check methods to show each item's button or its locked condition, then turns on the
 * checkmark of the selected man and bull. Each frame, Update grants unlocks from GameManager's
 * counters, reruns the Check methods so a new unlock appears at once, and shows the selected
 * sprites in CurrentMan and CurrentBull. The public Set methods change the selection: each one
 * clears the other four flags in its group, calls Save, and moves the checkmark.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Unlockables screen for five men (Arrow) and five bulls (Background). Unlock and selection state lives
/// on GameManager.GM, and this class only reads it, sets it and mirrors it into the UI.
/// </summary>
public class Shop : MonoBehaviour
{
    /// <summary>
    /// Active only while the matching ArrowNUnlocked flag is true; the Check methods toggle it
    /// opposite to the condition object, so exactly one of the pair is active after each check.
    /// </summary>
    public GameObject Arrow1Button;
    public GameObject Arrow2Button;
    public GameObject Arrow3Button;
    public GameObject Arrow4Button;
    public GameObject Arrow5Button;

    /// <summary>
    /// Shown in place of the button while the item is still locked.
    /// </summary>
    public GameObject Arrow1Condition;
    public GameObject Arrow2Condition;
    public GameObject Arrow3Condition;
    public GameObject Arrow4Condition;
    public GameObject Arrow5Condition;

    public GameObject Background1Button;
    public GameObject Background2Button;
    public GameObject Background3Button;
    public GameObject Background4Button;
    public GameObject Background5Button;

    public GameObject Background1Condition;
    public GameObject Background2Condition;
    public GameObject Background3Condition;
    public GameObject Background4Condition;
    public GameObject Background5Condition;

    /// <summary>
    /// Checkmarks for the current selection; the Set methods turn on one per group and turn off the
    /// other four.
    /// </summary>
    public GameObject Arrow1Check;
    public GameObject Arrow2Check;
    public GameObject Arrow3Check;
    public GameObject Arrow4Check;
    public GameObject Arrow5Check;
    public GameObject Background1Check;
    public GameObject Background2Check;
    public GameObject Background3Check;
    public GameObject Background4Check;
    public GameObject Background5Check;

    /// <summary>
    /// Set every frame from the selection flags; left unchanged when no flag in its group is true.
    /// </summary>
    public Image CurrentMan;
    public Image CurrentBull;
    /// <summary>
    /// Needs at least five sprites: Update reads indexes 0 to 4 for both the man and the bull, so a
    /// shorter array throws IndexOutOfRangeException once a higher-numbered item is selected.
    /// </summary>
    public Sprite[] DotImage;

    /// <summary>
    /// Start sets only visibility; the CurrentMan and CurrentBull sprites wait for the first
    /// Update.
    /// </summary>
    void Start()
    {
        // Buttons and conditions are set first, so the screen shows the stored locked state before
        // Update grants any new unlock.
        CheckArrow1(); CheckArrow2(); CheckArrow3(); CheckArrow4(); CheckArrow5();
        CheckBackground1(); CheckBackground2(); CheckBackground3(); CheckBackground4(); CheckBackground5();
        // These ifs are not chained, so a later true flag overrides an earlier one: with Arrow2
        // and Arrow4 both true, Arrow4Check ends up the only active checkmark. With no flag true,
        // the checkmarks keep their scene state.
        if (GameManager.GM.Arrow1)
        {
            Arrow1Check.SetActive(true);
            Arrow2Check.SetActive(false);
            Arrow3Check.SetActive(false);
            Arrow4Check.SetActive(false);
            Arrow5Check.SetActive(false);
        }
        if (GameManager.GM.Arrow2)
        {
            Arrow1Check.SetActive(false);
            Arrow2Check.SetActive(true);
            Arrow3Check.SetActive(false);
            Arrow4Check.SetActive(false);
            Arrow5Check.SetActive(false);
        }
        if (GameManager.GM.Arrow3)
        {
            Arrow1Check.SetActive(false);
            Arrow2Check.SetActive(false);
            Arrow3Check.SetActive(true);
            Arrow4Check.SetActive(false);
            Arrow5Check.SetActive(false);
        }
        if (GameManager.GM.Arrow4)
        {
            Arrow1Check.SetActive(false);
            Arrow2Check.SetActive(false);
            Arrow3Check.SetActive(false);
            Arrow4Check.SetActive(true);
            Arrow5Check.SetActive(false);
        }
        if (GameManager.GM.Arrow5)
        {
            Arrow1Check.SetActive(false);
            Arrow2Check.SetActive(false);
            Arrow3Check.SetActive(false);
            Arrow4Check.SetActive(false);
            Arrow5Check.SetActive(true);
        }

        // Same pattern for the bull group, with the same rule that the highest-numbered true flag
        // wins.
        if (GameManager.GM.Background1)
        {
            Background1Check.SetActive(true);
            Background2Check.SetActive(false);
            Background3Check.SetActive(false);
            Background4Check.SetActive(false);
            Background5Check.SetActive(false);
        }
        if (GameManager.GM.Background2)
        {
            Background1Check.SetActive(false);
            Background2Check.SetActive(true);
            Background3Check.SetActive(false);
            Background4Check.SetActive(false);
            Background5Check.SetActive(false);
        }
        if (GameManager.GM.Background3)
        {
            Background1Check.SetActive(false);
            Background2Check.SetActive(false);
            Background3Check.SetActive(true);
            Background4Check.SetActive(false);
            Background5Check.SetActive(false);
        }
        if (GameManager.GM.Background4)
        {
            Background1Check.SetActive(false);
            Background2Check.SetActive(false);
            Background3Check.SetActive(false);
            Background4Check.SetActive(true);
            Background5Check.SetActive(false);
        }
        if (GameManager.GM.Background5)
        {
            Background1Check.SetActive(false);
            Background2Check.SetActive(false);
            Background3Check.SetActive(false);
            Background4Check.SetActive(false);
            Background5Check.SetActive(true);
        }
    }

    /// <summary>
    /// Update does not call Save, so unlocks granted here stay only on GameManager.GM until
    /// something calls Save, such as one of the Set methods below.
    /// </summary>
    void Update()
    {
        // Unlocks are one-way: this code only sets flags to true and compares with >=, so a streak
        // that reaches 3 and then drops keeps Arrow2 unlocked. Arrow1Unlocked and
        // Background1Unlocked are never set here; their value comes from GameManager.
        if (GameManager.GM.WinsRowSingle >= 3)
        {
            GameManager.GM.Arrow2Unlocked = true;
        }
        if (GameManager.GM.WinsRowLocal >= 3)
        {
            GameManager.GM.Arrow3Unlocked = true;
        }
        if (GameManager.GM.TimesGameStarted >= 25)
        {
            GameManager.GM.Arrow4Unlocked = true;
        }
        if (GameManager.GM.WinsRowOnline >= 3)
        {
            GameManager.GM.Arrow5Unlocked = true;
        }

        // TimesGameStarted feeds two thresholds: at 25 it unlocks Arrow4 and at 50 Background3, so
        // a count of 30 grants only the first.
        if (GameManager.GM.WinsSingle >= 25)
        {
            GameManager.GM.Background2Unlocked = true;
        }
        if (GameManager.GM.TimesGameStarted >= 50)
        {
            GameManager.GM.Background3Unlocked = true;
        }
        if (GameManager.GM.TimesLocal >= 10)
        {
            GameManager.GM.Background4Unlocked = true;
        }
        if (GameManager.GM.TimesOnline >= 25)
        {
            GameManager.GM.Background5Unlocked = true;
        }

        // Rerunning the checks each frame makes an unlock visible in the frame it is granted: when
        // WinsRowSingle goes from 2 to 3, Arrow2Unlocked becomes true above and CheckArrow2 swaps
        // the condition for the button here.
        CheckArrow1();
        CheckArrow2();
        CheckArrow3();
        CheckArrow4();
        CheckArrow5();

        CheckBackground1();
        CheckBackground2();
        CheckBackground3();
        CheckBackground4();
        CheckBackground5();

        // Unlike Start, this is an else-if chain, so the lowest-numbered true flag wins: with
        // Arrow2 and Arrow4 both true the sprite is DotImage[1]. The Set methods leave one flag
        // true per group, which keeps this choice and the checkmark in agreement.
        if (GameManager.GM.Arrow1)
        {
            CurrentMan.sprite = DotImage[0];
        }
        else if (GameManager.GM.Arrow2)
        {
            CurrentMan.sprite = DotImage[1];
        }
        else if (GameManager.GM.Arrow3)
        {
            CurrentMan.sprite = DotImage[2];
        }
        else if (GameManager.GM.Arrow4)
        {
            CurrentMan.sprite = DotImage[3];
        }
        else if (GameManager.GM.Arrow5)
        {
            CurrentMan.sprite = DotImage[4];
        }

        // The bull uses the same indexes into DotImage as the man, so Background3 and Arrow3 show
        // the same sprite.
        if (GameManager.GM.Background1)
        {
            CurrentBull.sprite = DotImage[0];
        }
        else if (GameManager.GM.Background2)
        {
            CurrentBull.sprite = DotImage[1];
        }
        else if (GameManager.GM.Background3)
        {
            CurrentBull.sprite = DotImage[2];
        }
        else if (GameManager.GM.Background4)
        {
            CurrentBull.sprite = DotImage[3];
        }
        else if (GameManager.GM.Background5)
        {
            CurrentBull.sprite = DotImage[4];
        }
    }

    /// <summary>
    /// Each Check method reads one unlock flag and activates either the button or the condition
    /// object, never both; the other nine differ only in which flag and objects they use.
    /// </summary>
    void CheckArrow1()
    {
        if (GameManager.GM.Arrow1Unlocked)
        {
            Arrow1Button.SetActive(true);
            Arrow1Condition.SetActive(false);
        }
        else
        {
            Arrow1Button.SetActive(false);
            Arrow1Condition.SetActive(true);
        }
    }
    void CheckArrow2()
    {
        if (GameManager.GM.Arrow2Unlocked)
        {
            Arrow2Button.SetActive(true);
            Arrow2Condition.SetActive(false);
        }
        else
        {
            Arrow2Button.SetActive(false);
            Arrow2Condition.SetActive(true);
        }
    }
    void CheckArrow3()
    {
        if (GameManager.GM.Arrow3Unlocked)
        {
            Arrow3Button.SetActive(true);
            Arrow3Condition.SetActive(false);
        }
        else
        {
            Arrow3Button.SetActive(false);
            Arrow3Condition.SetActive(true);
        }
    }
    void CheckArrow4()
    {
        if (GameManager.GM.Arrow4Unlocked)
        {
            Arrow4Button.SetActive(true);
            Arrow4Condition.SetActive(false);
        }
        else
        {
            Arrow4Button.SetActive(false);
            Arrow4Condition.SetActive(true);
        }
    }
    void CheckArrow5()
    {
        if (GameManager.GM.Arrow5Unlocked)
        {
            Arrow5Button.SetActive(true);
            Arrow5Condition.SetActive(false);
        }
        else
        {
            Arrow5Button.SetActive(false);
            Arrow5Condition.SetActive(true);
        }
    }

    void CheckBackground1()
    {
        if (GameManager.GM.Background1Unlocked)
        {
            Background1Button.SetActive(true);
            Background1Condition.SetActive(false);
        }
        else
        {
            Background1Button.SetActive(false);
            Background1Condition.SetActive(true);
        }
    }
    void CheckBackground2()
    {
        if (GameManager.GM.Background2Unlocked)
        {
            Background2Button.SetActive(true);
            Background2Condition.SetActive(false);
        }
        else
        {
            Background2Button.SetActive(false);
            Background2Condition.SetActive(true);
        }
    }
    void CheckBackground3()
    {
        if (GameManager.GM.Background3Unlocked)
        {
            Background3Button.SetActive(true);
            Background3Condition.SetActive(false);
        }
        else
        {
            Background3Button.SetActive(false);
            Background3Condition.SetActive(true);
        }
    }
    void CheckBackground4()
    {
        if (GameManager.GM.Background4Unlocked)
        {
            Background4Button.SetActive(true);
            Background4Condition.SetActive(false);
        }
        else
        {
            Background4Button.SetActive(false);
            Background4Condition.SetActive(true);
        }
    }
    void CheckBackground5()
    {
        if (GameManager.GM.Background5Unlocked)
        {
            Background5Button.SetActive(true);
            Background5Condition.SetActive(false);
        }
        else
        {
            Background5Button.SetActive(false);
            Background5Condition.SetActive(true);
        }
    }

    /// <summary>
    /// Each Set method sets its own flag and clears the other four in the group, so exactly one
    /// Arrow flag is true afterwards. CurrentMan is not touched here; the new sprite appears on the
    /// next Update.
    /// </summary>
    public void SetArrow1()
    {
        GameManager.GM.Arrow1 = true;
        GameManager.GM.Arrow2 = false;
        GameManager.GM.Arrow3 = false;
        GameManager.GM.Arrow4 = false;
        GameManager.GM.Arrow5 = false;
        // Save is called only after all five flags are written, so it sees a single selection.
        GameManager.GM.Save();
        // Checkmarks are updated here directly because Update never touches them.
        Arrow1Check.SetActive(true);
        Arrow2Check.SetActive(false);
        Arrow3Check.SetActive(false);
        Arrow4Check.SetActive(false);
        Arrow5Check.SetActive(false);
    }
    public void SetArrow2()
    {
        GameManager.GM.Arrow1 = false;
        GameManager.GM.Arrow2 = true;
        GameManager.GM.Arrow3 = false;
        GameManager.GM.Arrow4 = false;
        GameManager.GM.Arrow5 = false;
        GameManager.GM.Save();
        Arrow1Check.SetActive(false);
        Arrow2Check.SetActive(true);
        Arrow3Check.SetActive(false);
        Arrow4Check.SetActive(false);
        Arrow5Check.SetActive(false);
    }
    public void SetArrow3()
    {
        GameManager.GM.Arrow1 = false;
        GameManager.GM.Arrow2 = false;
        GameManager.GM.Arrow3 = true;
        GameManager.GM.Arrow4 = false;
        GameManager.GM.Arrow5 = false;
        GameManager.GM.Save();
        Arrow1Check.SetActive(false);
        Arrow2Check.SetActive(false);
        Arrow3Check.SetActive(true);
        Arrow4Check.SetActive(false);
        Arrow5Check.SetActive(false);
    }
    public void SetArrow4()
    {
        GameManager.GM.Arrow1 = false;
        GameManager.GM.Arrow2 = false;
        GameManager.GM.Arrow3 = false;
        GameManager.GM.Arrow4 = true;
        GameManager.GM.Arrow5 = false;
        GameManager.GM.Save();
        Arrow1Check.SetActive(false);
        Arrow2Check.SetActive(false);
        Arrow3Check.SetActive(false);
        Arrow4Check.SetActive(true);
        Arrow5Check.SetActive(false);
    }
    public void SetArrow5()
    {
        GameManager.GM.Arrow1 = false;
        GameManager.GM.Arrow2 = false;
        GameManager.GM.Arrow3 = false;
        GameManager.GM.Arrow4 = false;
        GameManager.GM.Arrow5 = true;
        GameManager.GM.Save();
        Arrow1Check.SetActive(false);
        Arrow2Check.SetActive(false);
        Arrow3Check.SetActive(false);
        Arrow4Check.SetActive(false);
        Arrow5Check.SetActive(true);
    }

    /// <summary>
    /// Same steps as SetArrow1 for the bull group; the Arrow flags are left as they are.
    /// </summary>
    public void SetBackground1()
    {
        GameManager.GM.Background1 = true;
        GameManager.GM.Background2 = false;
        GameManager.GM.Background3 = false;
        GameManager.GM.Background4 = false;
        GameManager.GM.Background5 = false;
        GameManager.GM.Save();
        Background1Check.SetActive(true);
        Background2Check.SetActive(false);
        Background3Check.SetActive(false);
        Background4Check.SetActive(false);
        Background5Check.SetActive(false);
    }
    public void SetBackground2()
    {
        GameManager.GM.Background1 = false;
        GameManager.GM.Background2 = true;
        GameManager.GM.Background3 = false;
        GameManager.GM.Background4 = false;
        GameManager.GM.Background5 = false;
        GameManager.GM.Save();
        Background1Check.SetActive(false);
        Background2Check.SetActive(true);
        Background3Check.SetActive(false);
        Background4Check.SetActive(false);
        Background5Check.SetActive(false);
    }
    public void SetBackground3()
    {
        GameManager.GM.Background1 = false;
        GameManager.GM.Background2 = false;
        GameManager.GM.Background3 = true;
        GameManager.GM.Background4 = false;
        GameManager.GM.Background5 = false;
        GameManager.GM.Save();
        Background1Check.SetActive(false);
        Background2Check.SetActive(false);
        Background3Check.SetActive(true);
        Background4Check.SetActive(false);
        Background5Check.SetActive(false);
    }
    public void SetBackground4()
    {
        GameManager.GM.Background1 = false;
        GameManager.GM.Background2 = false;
        GameManager.GM.Background3 = false;
        GameManager.GM.Background4 = true;
        GameManager.GM.Background5 = false;
        GameManager.GM.Save();
        Background1Check.SetActive(false);
        Background2Check.SetActive(false);
        Background3Check.SetActive(false);
        Background4Check.SetActive(true);
        Background5Check.SetActive(false);
    }
    public void SetBackground5()
    {
        GameManager.GM.Background1 = false;
        GameManager.GM.Background2 = false;
        GameManager.GM.Background3 = false;
        GameManager.GM.Background4 = false;
        GameManager.GM.Background5 = true;
        GameManager.GM.Save();
        Background1Check.SetActive(false);
        Background2Check.SetActive(false);
        Background3Check.SetActive(false);
        Background4Check.SetActive(false);
        Background5Check.SetActive(true);
    }
}
