/*
 * Runs one local two-player match scene: Start hides every panel, initializes mobile ads and
 * requests ads only when GameManager.GM.Ads is set. StartTimer arms a countdown that Update runs
 * while TM is active, and at zero it starts the music, sets GameRunning on both players and shows
 * GameUI. GameWin and GameLose update the stats in GameManager.GM and save them. Menu, ResetLevel
 * and QuitTheGame set Time.timeScale back to 1 before leaving the scene.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class LocalManager : MonoBehaviour
{
    public GameObject GameUI;
    public GameObject GameWonUI;
    public GameObject GameWon2UI;
    public GameObject SelectionScreen;

    public GameObject LoadingPanel;

    public bool GamePaused = false;

    public DateTime Current;
    TimeSpan TimeDiffRevive, TimeDiffRate;

    BannerView bannerView;
    private InterstitialAd interstitial;

    public GameObject TM;
    public Text timer;
    /// <summary>
    /// Seconds left in the countdown. StartTimer sets it and Update lowers it.
    /// </summary>
    float TimerT;

    public Player1 playerscript;
    public Player2 playerscript2;

    public Image ProgressBar;

    public SoundManager SM;
    void Start() {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView.Hide();
        }

        GameUI.SetActive(false);
        GameWonUI.SetActive(false);
        GameWon2UI.SetActive(false);
        SelectionScreen.SetActive(false);

        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        // With ads off, interstitial stays null, so Menu checks the same flag before it calls
        // Show.
        if (GameManager.GM.Ads)
        {
            RequestBanner();
            RequestInterstitial();
        }

        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView.Hide();
        }
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    void Update() {
        if (TM.activeInHierarchy == true) {

            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView.Hide();
            }

            // Unscaled time keeps the countdown running while Time.timeScale is 0. This else
            // branch runs once, because hiding TM stops Update from handling the timer.
            if (TimerT > 0) {
                TimerT -= Time.unscaledDeltaTime;
            }
            else if (TimerT == 0f || TimerT < 0f) {
                SM.StartCoroutine("PlayGameMusic");
                TM.SetActive(false);
                playerscript.GameRunning = true;
                playerscript2.GameRunning = true;
                GameUI.SetActive(true);

            }
            // The cast truncates. From 3.5 the display shows "3" for half a second, then "2" and
            // "1" for a second each, then "Go!" below 1.
            int IntTimerT = (int)TimerT;
            if (TimerT >= 1f) {
                timer.text = IntTimerT.ToString("D");
            }
            else if (TimerT < 1f) {
                timer.text = "Go!";
            }
            
        }

    }

    public void CharacterSelectionOn() {
        SelectionScreen.SetActive(true);
    }
    public void CharacterSelectionOff() {
        SelectionScreen.SetActive(false);
    }

    public IEnumerator Menu() {
        if (GameManager.GM.Ads)
        {
            interstitial.Show();
        }
        // WaitForSeconds uses scaled time, so with timeScale at 0 the wait below would never
        // finish.
        Time.timeScale = 1;

        LoadingPanel.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        AsyncOperation async = SceneManager.LoadSceneAsync("Main");

        while (!async.isDone)
        {
            // Unity reports load progress up to 0.9 before the scene activates, so dividing by 0.9
            // fills the bar. For example, 0.45 gives 0.5.
            ProgressBar.fillAmount = async.progress / 0.9f;
            yield return null;
        }
    }
    public void MenuLoad() {
        // The coroutine is started by name, so the string must match the method name.
        StartCoroutine("Menu");
    }
    public void GameWin() {

        SM.StartCoroutine("PlayWin1");
        GameUI.SetActive(false);
        GameManager.GM.WinsLocal++;
        GameManager.GM.WinsRowLocal++;
        GameManager.GM.Save();
        // While there is no best yet (0), the stored value is replaced outright rather than
        // compared.
        if (GameManager.GM.BestScore == 0f)
        {
            GameManager.GM.BestScore = playerscript.ScoreTimer;
            GameManager.GM.Save();
        }
        // A lower ScoreTimer counts as better. With a best of 12.4, a result of 10.1 replaces it
        // and a result of 15 leaves it.
        if (playerscript.ScoreTimer <= GameManager.GM.BestScore) {
            GameManager.GM.BestScore = playerscript.ScoreTimer;
            GameManager.GM.Save();
        }
        GameWonUI.SetActive(true);
    }

    public void GameLose() {
        // The loss plays the same sound as a win. The win streak resets to 0.
        SM.StartCoroutine("PlayWin1");
        GameUI.SetActive(false);
        GameWon2UI.SetActive(true);
        GameManager.GM.LossesLocal++;
        GameManager.GM.WinsRowLocal = 0;
        GameManager.GM.Save();
    }
    public void Revive()
    {
        // Sets time back to normal and reopens the game UI, then saves.
        Time.timeScale = 1f;
        GameUI.SetActive(true);
        GameWonUI.SetActive(false);
        GameManager.GM.Save();
    }

    public void ResetLevel()
    {
        // Time.timeScale persists across scene loads, so it is reset before the reload.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void StartTimer() {
        // Activating TM lets Update run the countdown from 3.5 seconds.
        TM.SetActive(true);
        TimerT = 3.5f;
    }

    public void QuitTheGame() {
        Time.timeScale = 1;
        Application.Quit();
    }

    /// <summary>
    /// Waits in scaled time, and only takes effect when started as a coroutine.
    /// </summary>
    public IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}
