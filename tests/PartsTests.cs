/*
 * Tests single parts of the single-player scene one at a time: the countdown timer, the bird
 * barrier, the finish line, the random animation offset and the computer's drawn models.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void TheTimerCountsDownHidesItsPanelAndShowsItAgainOnReset()
    {
        Do("load Single", "wait 0.02");
        Timer timer = Find<Timer>();
        GameObject panel = timer.transform.parent.gameObject;
        // The timer starts at 4. After the load frame plus 4.9 s, 4.92 s in all, its panel is
        // still up; at 5.12 s it is gone, so it hides between those two points.
        Assert.Equal("4", timer.GetComponent<Text>().text);
        Do("wait 4.9");
        Assert.True(panel.activeSelf);
        Do("wait 0.2");
        Assert.False(panel.activeSelf);
        Do("Timer.ResetTimer", "wait 0.02");
        Assert.True(panel.activeSelf);
        Assert.Equal("4", timer.GetComponent<Text>().text);
    }

    [Fact]
    public void TheBarrierRemovesBirdsOnly()
    {
        // The player touching the barrier must stay in the scene, while the bird is destroyed.
        Do("load Single", "wait 0.02", "touch Barrier Player", "touch Barrier Bird");
        Assert.Contains(Engine.Objects, gameObject => gameObject.name == "Player");
        Assert.DoesNotContain(Engine.Objects, gameObject => gameObject.name == "Bird");
    }

    [Fact]
    public void TheFinishLineEndsTheRaceForWhoeverCrossesIt()
    {
        // With Rated seeded true the finish leads straight to GameWonUI, as asserted below.
        Seed(progress => progress.Rated = true);
        Do("load Single", "wait 6", "touch FinishLine Player");
        Assert.False(Find<Player>().GameRunning);
        Assert.True(Find<GameController>().GameWonUI.activeSelf);
        GameManager saved = Saved();
        Assert.Equal((1, 1), (saved.WinsSingle, saved.WinsRowSingle));

        Do("GameController.ResetLevel", "wait 6", "touch FinishLine Computer");
        Assert.False(Find<Player>().GameRunning);
        Assert.True(Find<GameController>().GameLostUI.activeSelf && !Find<GameController>().GameWonUI.activeSelf);
        saved = Saved();
        // A computer win adds one loss and resets the win row to 0, leaving the earlier win in
        // place.
        Assert.Equal((1, 1, 0), (saved.WinsSingle, saved.LossesSingle, saved.WinsRowSingle));
    }

    [Fact]
    public void EachEnableDrawsANewAnimationOffset()
    {
        Do("load Single", "wait 0.02");
        Animator animator = Find<AnimatioOffset>().GetComponent<Animator>();
        float first = animator.GetFloat("Offset");
        animator.gameObject.SetActive(false);
        Do("wait 0.02");
        animator.gameObject.SetActive(true);
        Do("wait 0.02");
        Assert.InRange(first, 0f, 1f);
        Assert.InRange(animator.GetFloat("Offset"), 0f, 1f);
        // Both offsets lie in 0 to 1, and disabling then enabling the object must draw a new one.
        Assert.NotEqual(first, animator.GetFloat("Offset"));
    }

    [Fact]
    public void TheComputerShowsOneManAndOneBullOfItsDrawnLevels()
    {
        Do("load Single", "wait 0.02");
        ComputerPlayer computer = Find<ComputerPlayer>();
        ComputerWinModel winModel = Find<ComputerWinModel>();
        // ManLevel and BullLevel pick which one of the five models shows, on the racer and on its
        // win model alike, and the Bull's _5 copy follows the Bull.
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == computer.ManLevel, Field<GameObject>(computer, "Man" + i).activeSelf);
            Assert.Equal(i == computer.BullLevel, Field<GameObject>(computer, "Bull" + i).activeSelf);
            Assert.Equal(i == computer.BullLevel, Field<GameObject>(computer, "Bull" + i + "_5").activeSelf);
            Assert.Equal(i == computer.ManLevel, Field<GameObject>(winModel, "Man" + i).activeSelf);
            Assert.Equal(i == computer.BullLevel, Field<GameObject>(winModel, "Bull" + i).activeSelf);
        }
    }
}
