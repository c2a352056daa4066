/*
 * Sets up one level of the driving scene and runs its countdown. Awake reads the saved level and
 * vehicle, places the car and robot at that level's start point, and activates only that level's
 * object. okButtonClicked then closes the objective and starts timeChekker once a second. Running
 * out of time, or a GameFail call from a script such as objectDrop, pauses play and requests an
 * interstitial. A completed rewarded video reaches WatchVideoSuccess and restarts the clock with
 * 30 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EVP;
using AdsSDK;

public class gamePlay : MonoBehaviour
{


    /// <summary>
    /// startPoints, Levels and levelTimings are indexed by currentLevel - 1, so each needs one
    /// entry per level.
    /// </summary>
    public GameObject[] startPoints;
    public GameObject[] Levels;
    public GameObject car,Truck, robot;

    public float[] levelTimings;

    public GameObject PuaseDailogue,GamePlayControls,GamePlayControlsRobot;
    public GameObject Levelfail;
    public GameObject objectiveDialogue;
    public GameObject mainCamera;
    public GameObject watchVideo;


    public Text timeBarText;
    public Text objectiveText;
    private int currentLevel;
    public int selectedTruckNumber = 1;
    public int levelNumber = 2;
    public float currentLevelTime = 300;

    public bool isTestingModeOn;
    /// <summary>
    /// Static; Awake resets it, and okButtonClicked uses it to start the countdown only once.
    /// </summary>
    public static bool isTimeStarted = false;
    public ComponantManagerScript RobotCarHandler;
    public VehicleManager VManager;

    void OnEnable()
    {
       // Removed in OnDisable so the static event stops calling a disabled or destroyed gameplay
       // object.
       VideoListenerImplementation.OnRewardedVideoCompeleted += WatchVideoSuccess;
    }

    void OnDisable()
    {
  
        VideoListenerImplementation.OnRewardedVideoCompeleted -= WatchVideoSuccess;

    }






    void Awake()
    {
        isTimeStarted = false;
        // Reset because a pause or fail in the previous scene can leave timeScale at 0, which
        // persists across scene loads.
        Time.timeScale = 1;
        selectedTruckNumber = PlayerPrefs.GetInt("SelectedTruck", 1);
        currentLevel = PlayerPrefs.GetInt("forestLevelNumber", 1);
        mainCamera.GetComponent<AudioListener>().enabled = true;
        if (isTestingModeOn)
        {
            currentLevel = levelNumber;
        }
        objectiveDialogue.SetActive(true);
        Debug.Log("current level number " + currentLevel);
        // Levels are 1-based; a level of 0, or one past the array lengths, throws here. Example:
        // level 3 reads levelTimings[2] and startPoints[2].
        currentLevelTime = levelTimings[currentLevel - 1];
        car.transform.position = startPoints[currentLevel - 1].transform.position;
        car.transform.eulerAngles = startPoints[currentLevel - 1].transform.eulerAngles;

        robot.transform.position = startPoints[currentLevel - 1].transform.position;
        robot.transform.eulerAngles = startPoints[currentLevel - 1].transform.eulerAngles;
        Truck.SetActive(false);
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == (currentLevel - 1))
            {

                Levels[i].SetActive(true);

            }
            else
            {
                Levels[i].SetActive(false);
            }
        }

        watchVideo.SetActive(false);
        SoundManager.PlaySound(SoundManager.NameOfSounds.GamePlay);

        GamePlayControls.SetActive(false);
        GamePlayControlsRobot.SetActive(true);




        // Levels 3 and 8 start in truck form; okButtonClicked also switches to the truck for them.
        if (currentLevel == 3 || currentLevel == 8)
        {
            RobotCarHandler.toTruck();
        }
        else
        {
            RobotCarHandler.toCar();
        }

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Debug.Log("Escape button pressed and game is quit ");
            SceneManager.LoadScene("LevelSelection");
        }
    }


    public void puaseButtonClicked()
    {

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        PuaseDailogue.SetActive(true);
        mainCamera.GetComponent<AudioListener>().enabled = false;

        // The ad is requested before timeScale is zeroed; the audio listener stays off until
        // ResumeButtonClicked.
        AdsSDK.startAppAds.showIntertitialAd();
        mainCamera.GetComponent<AudioListener>().enabled = false;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Called once a second by InvokeRepeating, which stops while timeScale is 0, so pausing also
    /// halts the countdown. A limit of 300 shows 05:00 first and fails on the 301st call.
    /// </summary>
    public void timeChekker()
    {
        if (currentLevelTime <= 0)
        {

            timeBarText.text = FormatSeconds(0);
            // The offer to watch a video for more time appears only on timeout, not when other
            // scripts call GameFail.
            watchVideo.SetActive(true);
            GameFail();

        }
        else
        {
            timeBarText.text = FormatSeconds(currentLevelTime--);


        }
    }

    public void GameFail()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelFail);
        // Stops the countdown so it cannot call GameFail again.
        CancelInvoke("timeChekker");
        Levelfail.SetActive(true);
        AdsSDK.startAppAds.showIntertitialAd();
        mainCamera.GetComponent<AudioListener>().enabled = false;
        Time.timeScale = 0;
    }

    private void WatchVideoSuccess()
    {
        mainCamera.GetComponent<AudioListener>().enabled = true;
        // Cancelling first prevents two repeating timers; the first tick runs at once and shows
        // 00:30.
        CancelInvoke("timeChekker");
        Levelfail.SetActive(false);
        Time.timeScale = 1;

        currentLevelTime = 30;
        InvokeRepeating("timeChekker", 0, 1);
        watchVideo.SetActive(false);
    }

    public void ResumeButtonClicked()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        PuaseDailogue.SetActive(false);
        mainCamera.GetComponent<AudioListener>().enabled = true;
    }


    public void restart()
    {

        // timeScale is global and would stay 0 in the next scene if not restored before loading.
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene(GameConstant.sceneToLoad);

    }

    public void Home()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene("MainMenu");
    }
    public void Next()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene(GameConstant.sceneToLoad);

    }

    /// <summary>
    /// Truncates to whole minutes and seconds: 125.7 gives 12570 hundredths, 2 minutes and 5
    /// seconds, shown as 02:05. Hours are not split out, so 3600 shows 60:00.
    /// </summary>
    string FormatSeconds(float elapsed)
    {
        int hundredths = (int)(elapsed * 100);
        int minutes = hundredths / (100 * 60);
        int seconds = hundredths % (100 * 60) / 100;
        return string.Format("{0:00}:{1:00}", minutes, seconds);
    }


    public void okButtonClicked()
    {
        Time.timeScale = 1;
        // For levels 3 and 8, the car is hidden and the truck is placed at the same start point.
        if (currentLevel == 3 || currentLevel == 8)
        {
            car.SetActive(false);
            StartFromTruck();
        }
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        objectiveDialogue.SetActive(false);


        if (!isTimeStarted)
        {
            isTimeStarted = true;
            InvokeRepeating("timeChekker", 0, 1);
        }


    }
    public void WatchVideoToHavetime()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);

        AdsSDK.startAppAds.ShowRewardedVideo();
    }

    IEnumerator disbaleAudioListner(float delay)
    {
        // WaitForSeconds uses scaled time, so this delay does not end while timeScale is 0.
        yield return new WaitForSeconds(delay);
        mainCamera.GetComponent<AudioListener>().enabled = false;
    }


    void StartFromTruck()
    {
        car.SetActive(false);
        RobotCarHandler.toTruck();
        Truck.transform.position = startPoints[currentLevel - 1].transform.position;
        Truck.transform.eulerAngles = startPoints[currentLevel - 1].transform.eulerAngles;

        Truck.SetActive(true);
        VManager.SelectNextVehicle();
    }


}
