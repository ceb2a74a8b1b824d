/*
 * Runs one game scene's flow: a countdown before play, pause and resume, win and loss screens, the
 * rating prompt and the way back to the menu. StartTimer arms a count that Update runs down before
 * setting the player's GameRunning flag, showing GameUI and starting music. Results go to the
 * persistent GameManager.GM and are saved at once. Pausing sets Time.timeScale to 0, and each way
 * out of the scene sets it back to 1, since the value outlives the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GameController : MonoBehaviour
{
    #region vars
    public GameObject GameUI;
    public GameObject PausePanel;
    public GameObject RateAppUI;
    public GameObject GameWonUI;
    public GameObject GameLostUI;
    public GameObject LoadingPanel;
    public Image ProgressBar;
    public bool GamePaused;
    public DateTime Current;
    TimeSpan TimeDiffRevive;
    TimeSpan TimeDiffRate;
    BannerView bannerView;
    InterstitialAd interstitial;
    public GameObject TM;
    public Text timer;
    /// <summary>
    /// Seconds left on the countdown; StartTimer sets 3.5, and Update counts it down with
    /// unscaledDeltaTime so it still runs if timeScale is 0.
    /// </summary>
    float TimerT;
    public Player playerscript;
    public SoundManager SM;
    #endregion

    #region Main

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView.Hide();
        }
        GameUI.SetActive(false);
        PausePanel.SetActive(false);
        RateAppUI.SetActive(false);
        GameWonUI.SetActive(false);
        GameLostUI.SetActive(false);

        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        // With Ads off no banner or interstitial is created, and the other ad calls in this class
        // are wrapped in Ads checks or null checks.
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
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    // Update is called once per frame

    void Update()
    {
        // Countdown trace from 3.5: the label shows 3 for half a second, then 2 and 1 for a second
        // each, then "Go!" once the value is under 1; at zero or below the countdown object is
        // hidden, which also stops this block on later frames.
        if (TM.activeInHierarchy)
        {
            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView.Hide();
            }
            if (TimerT > 0f)
            {
                TimerT -= Time.unscaledDeltaTime;
            }
            else if (TimerT == 0f || TimerT < 0f)
            {
                TM.SetActive(false);
                playerscript.GameRunning = true;
                GameUI.SetActive(true);
                SM.StartCoroutine("PlayGameMusic");
            }
            int intTime = (int)TimerT;
            if (TimerT >= 1f)
            {
                timer.text = intTime.ToString("D");
            }
            else if (TimerT < 1f)
            {
                timer.text = "Go!";
            }
        }
    }
    #endregion

    #region menu OnClicks
    /// <summary>
    /// The wait comes after timeScale is set to 1 because WaitForSeconds counts scaled time and
    /// would never end at 0. LoadSceneAsync reports at most 0.9 until the new scene activates, so
    /// progress / 0.9 maps the bar to 0 to 1; 0.45 fills it halfway.
    /// </summary>
    public IEnumerator Menu()
    {
        if (GameManager.GM.Ads)
        {
            interstitial.Show();
        }
        Time.timeScale = 1;
        LoadingPanel.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        AsyncOperation async = SceneManager.LoadSceneAsync("Main");
        while (!async.isDone)
        {
            ProgressBar.fillAmount = async.progress / (0.9f);
            yield return null;
        }
    }
    /// <summary>
    /// StartCoroutine with a string looks the method up by name, so renaming Menu means changing
    /// this string too.
    /// </summary>
    public void MenuLoad()
    {
        StartCoroutine("Menu");
    }
    #endregion

    #region GameResult

    /// <summary>
    /// A win bumps the win count and streak and saves before anything else. The rating prompt
    /// appears only when the app is not rated, the stored best is 60 seconds or less, and at least
    /// five minutes have passed since LastRated; on a fresh save BestScore is 0 and LastRated is
    /// the default DateTime, so the first win shows the prompt.
    /// </summary>
    public void GameWin()
    {
        GameUI.SetActive(false);
        GameManager.GM.WinsSingle++;
        GameManager.GM.WinsRowSingle++;
        GameManager.GM.Save();
        // The rating prompt replaces the win screen. In that case the best score is not updated
        // here; GameResult later shows the win screen. TimeDiffRate is the time since LastRated.
        Current = DateTime.Now;
        TimeDiffRate = Current - GameManager.GM.LastRated;
        if (!GameManager.GM.Rated && GameManager.GM.BestScore <= 60f && TimeDiffRate.TotalMinutes >= 5)
        {
            RateAppUI.SetActive(true);
            GameManager.GM.LastRated = Current;
            GameManager.GM.Save();
        }
        else
        {
            // Smaller ScoreTimer is better: BestScore keeps the lowest time. While it is 0 (no win
            // yet) it is overwritten unconditionally.
            if (GameManager.GM.BestScore == 0f)
            {
                GameManager.GM.BestScore = playerscript.ScoreTimer;
                GameManager.GM.Save();
            }
            // Example: a best of 42 and a run of 38.5 store 38.5, while a run of 45 leaves 42;
            // equal times also pass, and after the zero case above this comparison is equal, so
            // the same value is saved again.
            if (playerscript.ScoreTimer <= GameManager.GM.BestScore)
            {
                GameManager.GM.BestScore = playerscript.ScoreTimer;
                GameManager.GM.Save();
            }
            GameWonUI.SetActive(true);
            SM.StartCoroutine("PlayWin1");
        }
    }
    /// <summary>
    /// A loss clears the win streak to 0 and saves at once.
    /// </summary>
    public void GameLose()
    {
        GameUI.SetActive(false);
        GameLostUI.SetActive(true);
        GameManager.GM.LossesSingle++;
        GameManager.GM.WinsRowSingle = 0;
        GameManager.GM.Save();
        SM.StartCoroutine("PlayWin1");
    }
    /// <summary>
    /// Setting Rated stops GameWin from showing the rating prompt again.
    /// </summary>
    public void RateApp()
    {
        Application.OpenURL("market://details?id=com.calnotia.birdshunting.king.arrow&rdid=com.calnotia.birdshunting.king.arrow");
        GameManager.GM.Rated = true;
        GameManager.GM.Save();
    }
    /// <summary>
    /// Called from the rating prompt; it swaps that panel for the win screen without playing the
    /// win sound.
    /// </summary>
    public void GameResult()
    {
        RateAppUI.SetActive(false);
        GameWonUI.SetActive(true);
    }
    #endregion

    #region ReviveOnClicks
    public void Revive()
    {
        Time.timeScale = 1;
        GameUI.SetActive(true);
        GameWonUI.SetActive(false);
        GameManager.GM.Save();
    }
    /// <summary>
    /// Reloads the active scene by build index; timeScale is reset first because it stays in force
    /// across loads.
    /// </summary>
    public void ResetLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    #endregion

    public void StartTimer()
    {
        TM.SetActive(true);
        TimerT = 3.5f;
    }
    #region PauseMenuOnClicks

    /// <summary>
    /// Music is muted through the mixer's exposed MusicVolume at -80 dB, the mixer's floor, and
    /// only when music is enabled. A new banner is requested on each pause while ads are on.
    /// timeScale 0 then freezes scaled-time updates.
    /// </summary>
    public void PauseTheGame()
    {
        if (GameManager.GM.Music)
        {
            SM.CurrentMusicVolume = -80f;
            SM.MasterMixer.SetFloat("MusicVolume", SM.CurrentMusicVolume);
        }
        if (GameManager.GM.Ads)
        {
            RequestBanner();
            bannerView.Show();
        }
        
        PausePanel.SetActive(true);
        GameUI.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Undoes PauseTheGame: time runs again, the banner goes, the panels swap back and music
    /// returns to 0 dB when enabled.
    /// </summary>
    public void ResumeTheGame()
    {
        Time.timeScale = 1;
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView.Hide();
        }
        
        PausePanel.SetActive(false);
        GameUI.SetActive(true);
        if (GameManager.GM.Music)
        {
            SM.CurrentMusicVolume = 0f;
            SM.MasterMixer.SetFloat("MusicVolume", SM.CurrentMusicVolume);
        }
    }
    public void QuitTheGame()
    {
        Time.timeScale = 1;
        Application.Quit();
    }
    #endregion



    /// <summary>
    /// The delay applies only to a coroutine that yields on this one; starting it on its own delays
    /// nothing.
    /// </summary>
    public IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }
}
