/*
 * Runs one round of play: Start begins a one-second countdown from the selected level's time
 * limit. The round itself starts when the UI raises its start event. That event turns on the
 * selected level's parameter object and moves the player to its spawn transform. A round ends in
 * one of three ways: the player reaches the goal trigger (with an optional timed cutscene first),
 * line-of-sight death plays a game-over cutscene, or the countdown hits zero. Each ending freezes
 * time, plays a sound, shows an interstitial and reveals the matching screen. Completion also
 * raises the saved unlock index and advances the session level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class GTGamePlayManager : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the round; set in Start and lowered by one each second by timerCoroutine.
    /// </summary>
    int _timerCurrentValue;
    public GTGamePlayUIManager _gpUIManager;
    public GameObject[] _levelsParms;
    public GameObject _TPPlayer;
    public GameObject _MainCamera;
    public GameObject _GameOverCutScene;
    public GameObject _GrannyAttackImage;

    /// <summary>
    /// Stays null until GTGamePlayUIManager_OnStartGame assigns the selected level's component.
    /// </summary>
    VELevelParameters _currentLevelScript = null;
    /// <summary>
    /// Keeps the countdown loop running; clearing it ends the loop after its current one-second
    /// wait.
    /// </summary>
    bool _timerFlag = true;
    // Start is called before the first frame update
    void Start()
    {
        //Set timer
        _timerCurrentValue = GTGameEconomy.LevelsTimeArr[GTSessionManager._selectedLvl];
        // WaitForSeconds uses scaled time, so while the UI holds timeScale at 0 behind the
        // objective screen no seconds are counted until the start event sets it to 1.
        StartCoroutine("timerCoroutine");
    }


    /// <summary>
    /// Mirrors OnEnable so these static events stop calling a disabled manager.
    /// </summary>
    private void OnDisable()
    {
        GTGamePlayUIManager.OnStartGame -= GTGamePlayUIManager_OnStartGame;
        VEPlayerTriggerHandler.onPlayerRached -= VEPlayerTriggerHandler_onPlayerRached;
        LineOfSight.onPlayerDeath -= LineOfSight_onPlayerDeath;
    }

    private void OnEnable()
    {
        GTGamePlayUIManager.OnStartGame += GTGamePlayUIManager_OnStartGame;
        VEPlayerTriggerHandler.onPlayerRached += VEPlayerTriggerHandler_onPlayerRached;
        LineOfSight.onPlayerDeath += LineOfSight_onPlayerDeath;
    }

    /// <summary>
    /// Goal reached: stops the countdown, then either hides _Granny, the UI and main camera and
    /// plays the level's cutscene for cutSceneTime seconds, or waits one second before the complete
    /// screen.
    /// </summary>
    void VEPlayerTriggerHandler_onPlayerRached()
    {
        _timerFlag = false;
        if (_currentLevelScript._haveCutScene)
        {
            if (VELevelParameters.instance._Granny != null)
                VELevelParameters.instance._Granny.SetActive(false);

            _gpUIManager.gameObject.SetActive(false);
            _MainCamera.SetActive(false);
            _currentLevelScript._cutScene.SetActive(true);
            StartCoroutine("CutSceneEndCR", _currentLevelScript.cutSceneTime);
        } else
        {
            StartCoroutine("ShowLevelCmpltCR");
        }
    }


    /// <summary>
    /// Line-of-sight death: hides _Granny, the main UI and camera, shows the game-over cutscene,
    /// and after 3 seconds falls into the same failure ending as a timeout.
    /// </summary>
    void LineOfSight_onPlayerDeath()
    {
        if (VELevelParameters.instance._Granny != null)
            VELevelParameters.instance._Granny.SetActive(false);

            _gpUIManager._mainUI.SetActive(false);
            _MainCamera.SetActive(false);
            _GameOverCutScene.SetActive(true);
            StartCoroutine("CutSceneGameOver", 3);
   
        
    }

    /// <summary>
    /// Setting timeScale back to 1 unfreezes the round the UI paused in its Start; the selected
    /// level index picks both the object to activate and the VELevelParameters whose _playerPos
    /// places the player.
    /// </summary>
    void GTGamePlayUIManager_OnStartGame()
    {
        Time.timeScale = 1;

        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.GPMusic);
        }
        _levelsParms[GTSessionManager._selectedLvl].SetActive(true);
        _currentLevelScript = _levelsParms[GTSessionManager._selectedLvl].GetComponent<VELevelParameters>();
        if (VELevelParameters.instance._Granny != null)
            VELevelParameters.instance._Granny.SetActive(true);

        _TPPlayer.transform.position = _currentLevelScript._playerPos.position;
        _TPPlayer.transform.rotation = _currentLevelScript._playerPos.rotation;
        GVAnalyticsManager.instance.LogEvent("Game_Play_Screen");
    }

    // Update is called once per frame
    void Update()
    {
  
    }

    /// <summary>
    /// The wait comes before the decrement, so a 60-second limit shows 59 after the first second
    /// and reaches TimeOverGameOver after 60; the flag is cleared in the same step, so the zero
    /// test fires once.
    /// </summary>
    IEnumerator timerCoroutine()
    {
        while (_timerFlag)
        {
            yield return new WaitForSeconds(1.0f);
            _timerCurrentValue -= 1;
            _gpUIManager.updateTimeUI(_timerCurrentValue);
            if (_timerCurrentValue == 0)
            {
                _timerFlag = false;
                TimeOverGameOver();
            }

        }
    }


    /// <summary>
    /// Shared failure ending, also reached from the death cutscene; timeScale 0 halts scaled-time
    /// waits and physics behind the fail screen.
    /// </summary>
    public void TimeOverGameOver()
    {
        Time.timeScale = 0;

        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.GameOverSFX);
        }

        GVAdsManager.instance.ShowInterstitial();
        _gpUIManager._LevelFailScreen.SetActive(true);
    }

    void ShowLevelComplete()
    {
        Time.timeScale = 0;

        if (GTSoundManager.instance_ != null)
        {
            GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.GameCmpltSFX);
        }

        GVAdsManager.instance.ShowInterstitial();
        GVAnalyticsManager.instance.LogEvent("Game_Complt_Scr_LvlNo_" + GTSessionManager._selectedLvl);

        // Unlocks the next level only when the finished level is the highest unlocked: with a
        // saved max of 3, finishing level 3 saves 4, while replaying level 1 leaves it at 3.
        int maxUnlockedLvl = PlayerPrefs.GetInt(GTConstants.kKEYMaxUnlockedLvl, 0);
        if (GTSessionManager._selectedLvl == maxUnlockedLvl)
        {
            PlayerPrefs.SetInt(GTConstants.kKEYMaxUnlockedLvl, (maxUnlockedLvl + 1));
        }
        // The session index now points at the next level; the complete screen's buttons rely on
        // this, with retry subtracting one and "next" loading it.
        GTSessionManager._selectedLvl = GTSessionManager._selectedLvl + 1;
        _gpUIManager._mainUI.SetActive(false);
        _gpUIManager._LevelCompltScreen.SetActive(true);
    }

    IEnumerator ShowLevelCmpltCR()
    {
        yield return new WaitForSeconds(1.0f);
        
        ShowLevelComplete();
    }

    /// <summary>
    /// Re-enables the UI object hidden when the cutscene began, so the complete screen inside it
    /// can show.
    /// </summary>
    IEnumerator CutSceneEndCR(int cutSceneTime)
    {
        yield return new WaitForSeconds(cutSceneTime);
        _gpUIManager.gameObject.SetActive(true);

        ShowLevelComplete();
    }

    /// <summary>
    /// The scream plays at once, then after cutSceneTime seconds of scaled time the failure ending
    /// runs.
    /// </summary>
    IEnumerator CutSceneGameOver(int cutSceneTime)
    {
        GTSoundManager.instance_.PlayMusic(GTSoundManager.SoundName.GirlScreamSFX);
        yield return new WaitForSeconds(cutSceneTime);
        TimeOverGameOver();
    }
}
