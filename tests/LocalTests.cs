/*
 * Drives a two-cart local race through both outcomes. First cart one is held down until it wins;
 * then, after a reset, cart two does. After each race it checks the camera's follow offset and the
 * saved local counters.
 */
using UnityEngine;
using Xunit;

public class LocalTests : GameTest
{
    [Fact]
    public void TheCartAheadIsFollowedAndTheFirstAcrossDecidesTheRace()
    {
        Do("load Local", "wait 0.02");
        LocalManager manager = Find<LocalManager>();
        Do("LocalManager.CharacterSelectionOn");
        Assert.True(manager.SelectionScreen.activeSelf);
        Do("LocalManager.CharacterSelectionOff");
        Assert.False(manager.SelectionScreen.activeSelf);

        // The 10 s limit covers the countdown, and WaitFor advances in 0.2 s steps, so this is at
        // most 50 rounds.
        WaitFor(() => Find<Player1>().GameRunning, 10f);
        Do("Player1.Accelerate", "wait 2");
        AssertFollows(Find<Player1>().transform, 5.12f);
        WaitFor(() => manager.GameWonUI.activeSelf, 60f, "Player1.Accelerate");
        Assert.False(manager.GameWon2UI.activeSelf);
        GameManager saved = Saved();
        Assert.Equal((1, 1), (saved.WinsLocal, saved.TimesLocal));

        Do("LocalManager.ResetLevel", "wait 0.02");
        // ResetLevel reloads the scene, so the manager found before belongs to destroyed objects
        // and must be looked up again.
        manager = Find<LocalManager>();
        WaitFor(() => Find<Player2>().GameRunning, 10f);
        Do("Player2.Accelerate", "wait 2");
        AssertFollows(Find<Player2>().transform, 13.64f);
        WaitFor(() => manager.GameWon2UI.activeSelf, 60f, "Player2.Accelerate");
        Assert.False(manager.GameWonUI.activeSelf);
        saved = Saved();
        // The second race adds a local loss, drops the local win row back to 0 and brings local
        // races to 2.
        Assert.Equal((1, 0, 2), (saved.LossesLocal, saved.WinsRowLocal, saved.TimesLocal));
    }

    /// <summary>
    /// The shake moves x and y a little and leaves z alone.
    /// </summary>
    static void AssertFollows(Transform cart, float x)
    {
        Vector3 offset = Find<LocalCamera>().transform.position - cart.position;
        Assert.InRange(offset.x, x - 0.05f, x + 0.05f);
        Assert.Equal(9.89f, offset.z, 0.001f);
    }
}
