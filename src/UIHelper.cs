/*
 * Drives the in-level UI: pause, resume, restart, home and next navigation, the result and revive
 * popups, their sounds, and the matching ad calls. Start publishes this object through the static
 * Instance field and resets the level's failed, completed and paused flags. Other scripts, such as
 * the level-complete trigger, call it through that field. Pausing sets timeScale to 0, and Home,
 * Next, Restart and Resume set it back to 1. The end-of-level routines freeze it again after their
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHelper : MonoBehaviour
{
    public GameObject tpsPlayer;

    /// <summary>
    /// Assigned in Start rather than Awake, so an Awake elsewhere may see null or the previous
    /// scene's object, since static fields survive scene loads.
    /// </summary>
    public static UIHelper Instance;
    public AudioSource audioSource;
    public AudioClip btnClick, popUp, fail, success;
    public AudioSource gamePlay;

    public GameObject successPopUp, objectiveCompletePopUp, failPopUp, revivePopUp, pausePopup, player, audioListener, Tutorial;
    public GameObject RevivePanel, WatchVideoBtn;
    public AudioSource siren;

    /// <summary>
    /// Raised by isLoaded and never reset here; CheckRevive asks MoPubManager directly instead of
    /// reading it.
    /// </summary>
    public bool isloaded = false;


    /// <summary>
    /// Ignores adUnitId; any call raises isloaded.
    /// </summary>
    public void isLoaded(string adUnitId)
    {
        Debug.Log("This is my Video Loaded funtion that tells me about video is loaded or not");
        isloaded = true;
    }

    /// <summary>
    /// Runs before Start, so the banner is hidden and both gameplay ads begin loading as the scene
    /// wakes.
    /// </summary>
    void Awake()
    {
        MoPubManager.HideBanner();
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);
        MoPubManager.Load_RewardedVideo();
    }

    void Start()
    {
        Instance = this;

        Constants.isLevelFailed = false;
        Constants.isLevelCompleted = false;
        Constants.isLevelPaused = false;
        // Replaces any Inspector value with the first object found tagged Player, or null if none
        // exists.
        player = GameObject.FindGameObjectWithTag("Player");

    }
    void Update()
    {
        // Escape pauses only while the level is not failed, not completed and not showing the
        // tutorial. The paused flag is not checked, so a second press replays the sounds and shows
        // the interstitial again.
        if (Input.GetKeyDown(KeyCode.Escape) && Constants.isLevelFailed != true && Constants.isLevelCompleted != true && Constants.isTutorailShowing != true)
        {
            playButtonSounds();
            playPopUpSounds();
            StopGpMusic();
            Debug.Log("Escape Key Pressed");

            if (pausePopup != null)
            {
                pausePopup.SetActive(true);
            }
            else
            {
                Debug.Log(" No Pause Panel Found");
            }


            Time.timeScale = 0;

            Constants.isLevelPaused = true;

            MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);
        }
    }

    public void ActivateObjects(GameObject ObjectsToOn)
    {
        playButtonSounds();
        ObjectsToOn.SetActive(true);
        Debug.Log("Hi" + ObjectsToOn.name);
    }

    /// <summary>
    /// Offers revive only when a rewarded video is ready; otherwise the level fails at once with
    /// zero delay.
    /// </summary>
    public void CheckRevive()
    {
        if (MoPubManager.IsLoaded_RewardedVideo())
        {
            revivePopUp.SetActive(true);
        }
        else
        {
            levelFailFunction(0);
        }
    }

    public void DeActivateObjects(GameObject ObjectsToOff)
    {
        playButtonSounds();
        ObjectsToOff.SetActive(false);
        // Clearing the tutorial flag re-enables the Escape pause check, whatever object is being
        // hidden.
        Constants.isTutorailShowing = false;
    }


    public void Home()
    {
        InGamePlayAds.Instance.HomeAd();
        playButtonSounds();
        // timeScale is global and survives scene loads, so it is reset here or a paused value of 0
        // would freeze the menu.
        Time.timeScale = 1;
        // The chase flag lives in Constants, so it is cleared here to keep the chase from carrying
        // into the next scene.
        Constants.isPoliceCar = false;
        siren.Stop();
        Application.LoadLevel("MainMenu");

        MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
        MoPubManager.ShowBanner();
    }

    public void Next()
    {
        playButtonSounds();
        Time.timeScale = 1;
        Constants.isPoliceCar = false;
        siren.Stop();
        Application.LoadLevel("LevelSelection");
    }

    public void Resume()
    {
        playButtonSounds();
        PlayGpMusic();
        Time.timeScale = 1;
        pausePopup.SetActive(false);
        Constants.isLevelPaused = false;
        // Starts loading a fresh interstitial to replace the one shown on pause.
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);
    }

    public void Pause()
    {
        playButtonSounds();
        // Freezing scaled time also halts Invoke calls and WaitForSeconds coroutines until Resume
        // restores 1.
        Time.timeScale = 0;
        if (pausePopup != null)
        {
            playButtonSounds();
            playPopUpSounds();
            StopGpMusic();
            pausePopup.SetActive(true);
        }
        else
        {
            Debug.Log("No Pause Panel Found ");
        }

        Constants.isLevelPaused = true;
        MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);

    }

    public void Restart()
    {
        InGamePlayAds.Instance.RestartAd();
        Time.timeScale = 1;
        playButtonSounds();
        Constants.isPoliceCar = false;
        siren.Stop();
        // parkingsCount lives in Constants and would otherwise keep its value across the reload.
        Constants.parkingsCount = 0;
        // Reloads the current scene by its build index.
        Application.LoadLevel(Application.loadedLevel);

    }

    public void WatchVideo()
    {
        MoPubManager.Show_RewardedVideo();
    }

    /// <summary>
    /// Calls the fail routine with zero delay.
    /// </summary>
    public void CloseVideo()
    {
        levelFailFunction(0);
    }
    // used For Stoping GamePlay BG Music
    public void StopGpMusic()
    {
        if (audioSource != null)
        {
            // Muting leaves the track playing silently, so unmuting continues it without a
            // restart.
            gamePlay.mute = true;
            Debug.Log("Here");
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }

    }
    //used For Playing GamePlay BG Music
    public void PlayGpMusic()
    {

        if (audioSource != null)
        {
            gamePlay.mute = false;
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }

    }
    public void playButtonSounds()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(btnClick);
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }

    }

    public void playPopUpSounds()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(popUp);
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }

    }

    public void FailSound()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(fail);
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }

    }

    public void SuccessSounds()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(success);
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }

    }


    /// <summary>
    /// DelaySuccess only delays the freeze in Wait; the popup, sound, unlock and ads all happen at
    /// once.
    /// </summary>
    public void levelCompleteFunction(float DelaySuccess)
    {
        InGamePlayAds.Instance.GamePlayEndAd();
        Debug.Log("Level Complete");
        if (successPopUp != null)
        {
            StopGpMusic();
            SuccessSounds();
            successPopUp.SetActive(true);
        }
        else
        {
            Debug.Log(" No Success Panel Found ");
        }

        // Unlocks one more level only when the finished level is the highest unlocked. Example:
        // with 3 unlocked, finishing level 3 stores 4, while replaying level 2 leaves 3.
        if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked))
        {
            Debug.Log(PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
            PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked) + 1);
            Debug.Log(" Next UnLocked Level " + PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
            PlayerPrefs.Save();
        }

        // Wait counts scaled time, so if timeScale is already 0 a positive delay never elapses.
        StartCoroutine(Wait(DelaySuccess));

        // Shows the current interstitial, then starts loading the next one.
        MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);

    }




    public void levelFailFunction(float DelayFail)
    {
        InGamePlayAds.Instance.GamePlayEndAd();
        Debug.Log("Level Fail");
        if (failPopUp != null)
        {
            FailSound();
            StopGpMusic();
            failPopUp.SetActive(true);
        }
        else
        {
            Debug.Log(" No Fail Panel Found ");
        }
        StartCoroutine(Wait(DelayFail));
        MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);

    }

    /// <summary>
    /// DelayFail is not used: the popup and interstitial appear at once, and time is not frozen.
    /// </summary>
    public void ObjectiveComplete(float DelayFail)
    {
        Debug.Log("ObjkectiveComplete");
        if (objectiveCompletePopUp != null)
        {
            objectiveCompletePopUp.SetActive(true);
        }
        else
        {
            Debug.Log(" No Objective Complete Panel Found ");
        }
        MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);

    }

    void loadAd()
    {
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);

    }
    IEnumerator Wait(float wait)
    {
        yield return new WaitForSeconds(wait);
        Time.timeScale = 0;

        // audioListener must carry an AudioListener component, or GetComponent returns null and
        // this line throws.
        audioListener.GetComponent<AudioListener>().enabled = false;
    }

}
