/*
 * Owns the gameplay screens and routes their button events. Each round starts frozen behind the
 * objective screen. Confirming it shows the main UI and raises OnStartGame for the play manager.
 * The pause, fail, complete and rate-us panels each raise a static event carrying the pressed
 * Button. The handler parses that button's tag as an integer to choose retry, menus, next level or
 * resume, and a tag that is not a number makes int.Parse throw. Each scene change shows the
 * loading screen first and loads asynchronously. Timer text updates come from the play manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GTGamePlayUIManager : MonoBehaviour
{
    public GameObject _ObjectiveScreen;
    public GameObject _PauseScreen;
    public GameObject _LevelFailScreen;
    public GameObject _LevelCompltScreen;
    public GameObject _RateUsScreen;
    public GameObject _LoadingScreen;
    public GameObject _mainUI;
    public GameObject _DoorInteractiveText;
    public GameObject _DoorInvisibleButton;
    public GameObject _ObjectivesBtnScreen;
    public Text _timerText;

    /// <summary>
    /// Static, so the play manager subscribes without a reference; raised only from the objective
    /// OK handler.
    /// </summary>
    public delegate void StartGame();
    public static event StartGame OnStartGame;

    // Start is called before the first frame update
    void Start()
    {
        // Freezes scaled time until the objective is confirmed; GTGamePlayManager restores
        // timeScale 1 when OnStartGame fires.
        Time.timeScale = 0;
        _ObjectiveScreen.SetActive(true);

    }

    /// <summary>
    /// Mirrors OnEnable so the static button events stop calling this object once it is disabled.
    /// </summary>
    private void OnDisable()
    {
        GTObjectiveControl.OnOKClicked -= GTObjectiveControl_OnOKClicked;
        GTLevelFail.OnBtnClicked -= GTLevelFail_OnBtnClicked;
        GTLevelComplete.OnBtnClicked -= GTLevelComplete_OnBtnClicked;
        GTPause.OnBtnClicked -= GTPause_OnBtnClicked;
        GTRateUS.OnBtnClicked -= GTRateUS_OnBtnClicked;
    }

    private void OnEnable()
    {
        GTObjectiveControl.OnOKClicked += GTObjectiveControl_OnOKClicked;
        GTLevelFail.OnBtnClicked += GTLevelFail_OnBtnClicked;
        GTLevelComplete.OnBtnClicked += GTLevelComplete_OnBtnClicked;
        GTPause.OnBtnClicked += GTPause_OnBtnClicked;
        GTRateUS.OnBtnClicked += GTRateUS_OnBtnClicked;
    }

    /// <summary>
    /// Tag 0 only closes the panel; tag 1 also opens this app's store listing through the market
    /// scheme and logs the hit; any other tag just plays the click.
    /// </summary>
    void GTRateUS_OnBtnClicked(Button btn)
    {
        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
            if (int.Parse(btn.tag) == 0)
        {
            _RateUsScreen.SetActive(false);
        }
        else if(int.Parse(btn.tag) == 1)
        {
            _RateUsScreen.SetActive(false);
            Application.OpenURL("market://details?id=" + Application.identifier);
            GVAnalyticsManager.instance.LogEvent("ButtonHit_RateUs");

        }
    }

    /// <summary>
    /// Tag 0 reloads gameplay, tag 1 returns to menus, and any other tag resumes by restoring
    /// timeScale 1 and hiding the pause panel.
    /// </summary>
    void GTPause_OnBtnClicked(Button btn)
    {
        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        if(int.Parse(btn.tag) == 0)
        {
            _LoadingScreen.SetActive(true);
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.GAMEPLAY);
        }
        else if(int.Parse(btn.tag) == 1)
        {
            _LoadingScreen.SetActive(true);
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.MENUS);
        }
        else
        {
            Time.timeScale = 1;
            _PauseScreen.SetActive(false);
        }
    }


    void GTLevelComplete_OnBtnClicked(Button btn)
    {
        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }

        _LoadingScreen.SetActive(true);
        // _selectedLvl was already advanced by the play manager's level-complete step, so tag 0
        // (replay) subtracts one to reload the level just finished.
        if (int.Parse(btn.tag) == 0)
        {
            GTSessionManager._selectedLvl = GTSessionManager._selectedLvl - 1;
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.GAMEPLAY);
        }
        else if(int.Parse(btn.tag) == 1)
        {
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.MENUS);
        }else if(GTSessionManager._selectedLvl < 15)
        {
            // Any other tag moves on. An advanced index below 15 loads that level, and at 15 (the
            // last level finished) the menus load.
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.GAMEPLAY);
        } else if (GTSessionManager._selectedLvl == 15)
        {
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.MENUS);
        }
    }

    void GTLevelFail_OnBtnClicked(Button btn)
    {
        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }

        _LoadingScreen.SetActive(true);
        if (int.Parse(btn.tag) == 0)
        {
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.GAMEPLAY);
        }
        else
        {
            SceneManager.LoadSceneAsync(GTConstants.SceneNames.MENUS);
        }
    }

    /// <summary>
    /// The objective screen is hidden and the main UI shown before OnStartGame is raised, so the
    /// play manager's setup runs with the main UI already visible; the null check skips the raise
    /// when nothing is subscribed.
    /// </summary>
    void GTObjectiveControl_OnOKClicked()
    {
        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }

        _ObjectiveScreen.SetActive(false);
        _mainUI.SetActive(true);
        
        if (OnStartGame != null)
        {
            OnStartGame.Invoke();
        }
    }

    public void updateTimeUI(int timeValue)
    {
        // Concatenating with an empty string turns the integer into text.
        _timerText.text = string.Empty + timeValue;
    }

    /// <summary>
    /// Freezes the round first, so the countdown and scaled-time waits stop while the interstitial
    /// and pause panel show; the analytics event name ends in the level index.
    /// </summary>
    public void PauseBtnClicked()
    {
        Time.timeScale = 0;

        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.BTNClickSFX);
        }
        GVAdsManager.instance.ShowInterstitial();
        GVAnalyticsManager.instance.LogEvent("Pause_Button_Clicked_OnLvl_" + GTSessionManager._selectedLvl);
        _PauseScreen.SetActive(true);
    }

    public void DoorBtnClicked()
    {
        // Only sets opendoorCALL on VEPlayerTriggerHandler.instance; nothing here opens the door
        // directly.
        VEPlayerTriggerHandler.instance.opendoorCALL = true;
    }

    public void ObjectivesBtnClicked()
    {
        _ObjectivesBtnScreen.SetActive(true);
    }
}
