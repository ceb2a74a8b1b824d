/*
 * Plays whole single-player races through the host's commands, checking the panels and the saved
 * progress after each. It covers the countdown and a tapped win, a loss with no taps, the camera's
 * moves, pausing, restarting, loading the menu, quitting and the rating prompt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : GameTest
{
    [Fact]
    public void TapsWinTheRaceAfterTheCountdown()
    {
        // Rated is seeded true so the finish shows the result panels rather than a rating prompt.
        Seed(progress => progress.Rated = true);
        Do("load Single");
        GameController controller = Find<GameController>();
        Player player = Find<Player>();
        List<string> shown = new List<string>();
        WaitForCountdown(() =>
        {
            // The same countdown text stays up over many frames, so a text is recorded only while
            // TM is active and only when it differs from the last one kept.
            if (controller.TM.activeSelf && shown.LastOrDefault() != controller.timer.text)
            {
                shown.Add(controller.timer.text);
            }
        });
        Assert.Equal(new[] { "3", "2", "1", "Go!" }, shown);
        Assert.True(controller.GameUI.activeSelf && Find<SoundManager>().GameMusic.isPlaying);

        // Accelerate is sent before every 0.2 s step, for at most 60 s of game time.
        WaitFor(() => controller.GameWonUI.activeSelf, 60f, "Player.Accelerate");
        Assert.False(controller.GameLostUI.activeSelf);
        GameManager saved = Saved();
        Assert.Equal((1, 1), (saved.WinsSingle, saved.WinsRowSingle));
        // The best score is the race time taken from the player's ScoreTimer, and a tapped race
        // lasts more than 20 s.
        Assert.True(player.ScoreTimer > 20f);
        Assert.Equal(player.ScoreTimer, saved.BestScore);
    }

    [Fact]
    public void WithoutTapsTheComputerWinsAndOnlyAWinSetsTheBestTime()
    {
        // WinsRowSingle starts at 2 so the loss can be seen to reset it.
        Seed(progress => { progress.WinsRowSingle = 2; progress.Rated = true; });
        Do("load Single", "wait 0.02");
        GameController controller = Find<GameController>();
        WaitFor(() => controller.GameLostUI.activeSelf, 80f);
        Assert.False(controller.GameWonUI.activeSelf);
        Assert.True(Find<ComputerPlayer>().transform.position.z > 1630f);
        GameManager saved = Saved();
        Assert.Equal((1, 0), (saved.LossesSingle, saved.WinsRowSingle));
        Assert.Equal(0f, saved.BestScore);

        Do("GameController.ResetLevel");
        WaitForCountdown(() => { });
        // One second after the countdown the player is sent over the line, so this win records its
        // short time as the best score.
        Do("wait 1", "touch FinishLine Player");
        saved = Saved();
        Assert.Equal(Find<Player>().ScoreTimer, saved.BestScore);
        Assert.True(saved.BestScore > 0f);
    }

    [Fact]
    public void TheCameraFliesInFollowsSwitchesViewAndSwingsAtTheEnd()
    {
        Do("load Single", "wait 0.02");
        CameraMovement camera = Find<CameraMovement>();
        Player player = Find<Player>();
        float start = camera.transform.position.z;
        Do("wait 0.5");
        Assert.True(camera.CameraIntro && camera.transform.position.z < start && start <= 1640f);
        WaitForCountdown(() => { });

        Do("wait 1");
        Vector3 offset = camera.transform.position - player.transform.position;
        Assert.InRange(offset.x, 5.07f, 5.17f);
        Assert.InRange(offset.y, 3.15f, 3.25f);
        Assert.Equal(9.75f, offset.z, 0.01f);
        // ChangeCamera toggles between views. The first switch gives a lower view with no
        // rotation, since a |w| of 1 means the identity, and the second brings back the following
        // z offset.
        Do("CameraMovement.ChangeCamera", "wait 0.02");
        offset = camera.transform.position - player.transform.position;
        Assert.InRange(offset.y, 1.715f, 1.735f);
        Assert.Equal(1f, Math.Abs(camera.transform.rotation.w), 0.0001f);
        Do("CameraMovement.ChangeCamera", "wait 0.02");
        Assert.Equal(9.75f, camera.transform.position.z - player.transform.position.z, 0.01f);

        // Rotate on the computer marks the end of the race, and over the next second the camera
        // must turn toward the finish rotation.
        WaitFor(() => Find<ComputerPlayer>().Rotate, 80f);
        Quaternion finish = Quaternion.Euler(9.165f, -157.634f, -1.431f);
        float before = Alignment(camera.transform.rotation, finish);
        Do("wait 1");
        Assert.True(Alignment(camera.transform.rotation, finish) > before);
    }

    [Fact]
    public void PauseStopsTimeAndMutesTheMusicUntilResumed()
    {
        Do("load Single");
        WaitForCountdown(() => { });
        GameController controller = Find<GameController>();
        SoundManager sound = Find<SoundManager>();
        Transform computer = Find<ComputerPlayer>().transform;

        // Pausing sets timeScale to 0, and deltaTime is 0.02 times timeScale, so a second of
        // waiting moves nothing.
        Do("GameController.PauseTheGame");
        float z = computer.position.z;
        Do("wait 1");
        Assert.Equal(z, computer.position.z);
        // With music on, pausing sets MusicVolume to -80 and resuming sets it back to 0.
        Assert.True(sound.MasterMixer.GetFloat("MusicVolume", out float volume) && volume == -80f);
        Assert.True(controller.PausePanel.activeSelf && !controller.GameUI.activeSelf);
        Assert.Contains("banner shown at Bottom", console.ToString());

        Do("GameController.ResumeTheGame", "wait 1");
        Assert.True(computer.position.z > z);
        Assert.True(sound.MasterMixer.GetFloat("MusicVolume", out volume) && volume == 0f);
        Assert.True(!controller.PausePanel.activeSelf && controller.GameUI.activeSelf);

        // With Ads and Music off, a further pause keeps the volume at 0 and shows no second
        // banner. Splitting the output on the banner text and skipping the first piece leaves one
        // piece per banner.
        GameManager.GM.Ads = false;
        GameManager.GM.Music = false;
        Do("GameController.PauseTheGame");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(sound.MasterMixer.GetFloat("MusicVolume", out volume) && volume == 0f);
        Assert.Single(console.ToString().Split("banner shown").Skip(1));
    }

    [Fact]
    public void RestartCountsAGameMenuKeepsTheSaveAndQuitEndsTheRun()
    {
        Do("load Single", "wait 0.02");
        GameManager kept = GameManager.GM;
        Do("GameController.ResetLevel", "wait 0.02");
        Assert.Equal("Single", SceneManager.GetActiveScene().name);
        // The first load and the reset each count one game start, and the reload does not
        // duplicate the kept GameManager.
        Assert.Equal(2, Saved().TimesGameStarted);
        Assert.Single(Engine.Objects, gameObject => gameObject.GetComponent<GameManager>() != null);

        Do("GameController.MenuLoad");
        Assert.True(Find<GameController>().LoadingPanel.activeSelf);
        Do("wait 1");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find<Shop>());
        Assert.Same(kept, GameManager.GM);
        Assert.Contains("interstitial shown", console.ToString());

        // After the quit command the run must stop before screen can report the Single scene.
        Program.Run(new StringReader("load Single\nGameController.QuitTheGame\nscreen\n"));
        Assert.DoesNotContain("scene Single", console.ToString());
    }

    [Fact]
    public void TheRatingPromptShowsOnceAfterSomeMinutes()
    {
        // With LastRated 62 minutes back, the rating prompt appears in place of the win panel.
        // With LastRated 10 minutes back, set below, it does not.
        Seed(progress => progress.LastRated = DateTime.Now.AddMinutes(-62));
        Do("load Single");
        WaitForCountdown(() => { });
        GameController controller = Find<GameController>();
        Do("touch FinishLine Player");
        Assert.True(controller.RateAppUI.activeSelf && !controller.GameWonUI.activeSelf);

        Do("GameController.RateApp");
        Assert.Contains("market://details?id=", console.ToString());
        Assert.True(Saved().Rated);
        Do("GameController.GameResult");
        Assert.True(!controller.RateAppUI.activeSelf && controller.GameWonUI.activeSelf);

        GameManager.GM.LastRated = DateTime.Now.AddMinutes(-10);
        Do("GameController.ResetLevel");
        WaitForCountdown(() => { });
        Do("touch FinishLine Player");
        controller = Find<GameController>();
        Assert.True(!controller.RateAppUI.activeSelf && controller.GameWonUI.activeSelf);
    }

    /// <summary>
    /// Runs the intro and the countdown frame by frame until the race runs.
    /// </summary>
    static void WaitForCountdown(Action eachFrame)
    {
        // At most 500 frames of 0.02 s, which is 10 s of game time.
        for (int frame = 0; frame < 500 && !Find<Player>().GameRunning; frame++)
        {
            Do("wait 0.02");
            eachFrame();
        }
        Assert.True(Find<Player>().GameRunning);
    }

    static float Alignment(Quaternion a, Quaternion b)
    {
        // The absolute dot product of two quaternions. For unit quaternions it is 1 when they give
        // the same rotation, whatever their sign, and it falls as they turn apart.
        return Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
    }
}
