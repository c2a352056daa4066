/*
 * Runs a level as an ordered chain of stops. Awake applies the weather and lighting chosen by
 * sceneType, shows only the first stop, and picks the spawn point and walk target from the saved
 * truck choice. Each stop's destinationScript calls ActivateNewSpot once the vehicle is parked,
 * which moves to the next stop. After the last stop, police men walk toward the target, then the
 * level-complete screen adds cash, unlocks the next forest level and may show a rating prompt and
 * an ad.
 */
using SWS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StopHandlerScript : MonoBehaviour
{
    public GameObject[] SequenceViseStops;
    public Transform[] SequenceViseTarget;
    public GameObject Car;
    public GameObject LevelComplete;
    public GameObject mainCamera;
    public GameObject Controls;
    public GameObject objectiveDialogue;
    public Text objectiveText;
    public string[] ObjectiveString;
    private int currentTruckNumber;
    public enum SceneType { Day, Night,Rainy,RainyNight,Snow}
    public SceneType sceneType;
    public GameObject rain;
    public GameObject Snow;
    public GameObject dLight;
    public GameObject map;
    public Material DayskyBox, NightskyBox, RainskyBox;

    /// <summary>
    /// Static, so every instance shares it; Awake sets it back to 0 so a reloaded scene starts
    /// again at the first stop.
    /// </summary>
    private static int currentIndex=0;
    public GameObject  PoliceManPrefab;
    public Transform[] newTargetToLookAt;
    public Transform[] SpawnPositions;
    Transform newTarget;
    Transform SpawnPosition;
    void Awake()
    {
        currentIndex = 0;
        switch (sceneType)
        {
            case SceneType.Day:
                DayScene();
                break;
            case SceneType.Night:
                NightScene();
                break;
            case SceneType.Rainy:
                RainyScene();
                break;
            case SceneType.Snow:
                SnowyScene();
                break;
            case SceneType.RainyNight:
                RainyNightScene();
                break;
        }

        if (SequenceViseStops.Length > 0)
        {
            ActivateCurrentStop(currentIndex);
        }

      currentTruckNumber =  PlayerPrefs.GetInt("SelectedTruck", 1);
        // The saved truck number is one-based and defaults to 1, so truck 1 uses element 0 of
        // SpawnPositions and newTargetToLookAt; both arrays need an entry for each truck.
        SpawnPosition = SpawnPositions[currentTruckNumber - 1];
        newTarget = newTargetToLookAt[currentTruckNumber - 1];

        // Starts the police count at zero for this level; SpawanPoliceMen later spawns as many men
        // as this value holds.
        GameConstant.totalPoliceMen = 0;
    }

    /// <summary>
    /// Enables only the stop at index and shows its objective from ObjectiveString at the same
    /// index, so ObjectiveString needs at least as many entries as SequenceViseStops.
    /// </summary>
    void ActivateCurrentStop(int index)
    {
        for (int i = 0; i < SequenceViseStops.Length; i++)
        {
            if (i == index)
            {
                SequenceViseStops[i].SetActive(true);
                objectiveText.text = ObjectiveString[i];
            }
            else
            {
                SequenceViseStops[i].SetActive(false);
            }
        }
        GameConstant.policeCountOnPoint = 0;
        objectiveDialogue.SetActive(true);

        // The stops are enabled first, so a newly shown stop has already subscribed in OnEnable,
        // and its parking image is reset to empty along with those of the other enabled stops.
        if(destinationScript.ResetParkingImage !=null)
        destinationScript.ResetParkingImage();
    }

    public void ActivateNewSpot()
    {
        currentIndex++;

        if (SequenceViseStops.Length > currentIndex)
        {
            // showAd waits for delay minus one second, so with 2 the interstitial appears one
            // second after the new stop shows.
            StartCoroutine(showAd(2f));
            ActivateCurrentStop(currentIndex);
            Car.GetComponent<Rigidbody>().isKinematic = false;
            Debug.Log("activating new point ");
        }
        else
        {
            Debug.Log("game completed  ");
            StartCoroutine(SpawanPoliceMen());
           
            

        }

    }


    /// <summary>
    /// Spawns one man per counted police man and waits i times 0.3 seconds after the i-th man,
    /// counting from 0. With three men the gaps are 0, 0.3 and 0.6 seconds, then 1.5 seconds more
    /// pass before the level-complete screen, about 2.4 seconds in all.
    /// </summary>
    IEnumerator SpawanPoliceMen()
    {
        yield return new WaitForSeconds(0);
        for (int i = 0; i < GameConstant.totalPoliceMen; i++)
        {
            GameObject obj = Instantiate(PoliceManPrefab, SpawnPosition.position, Quaternion.identity);
            obj.GetComponent<MoveTowardsTarget>().enabled = true;
            obj.GetComponent<MoveTowardsTarget>().target = newTarget;
            obj.GetComponent<MoveTowardsTarget>().speed = 1;
            CheckInScript.DisablePoliceMan(i + 1);
            
            obj.GetComponent<Animation>().Play("walk");
            yield return new WaitForSeconds(i * .3f);
        }
        yield return new WaitForSeconds(1.5f);
        showGameOver();
    }

    public void showGameOver()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelComplete);
        Controls.SetActive(false);
        mainCamera.GetComponent<AudioListener>().enabled = false;
        LevelComplete.SetActive(true);

        // Each completed level adds 500 to the saved cash.
        int Cash = PlayerPrefs.GetInt("Cash", 0);
        Cash += 500;
        PlayerPrefs.SetInt("Cash", Cash);

        if (GameConstant.sceneToLoad.Equals("GamePlayForest"))
        {
            int levelunlocked = PlayerPrefs.GetInt("ForestLevelUnlocked", 1);
            Debug.Log("working unlock levels are  " + levelunlocked);
            int forestLevelNumber = PlayerPrefs.GetInt("forestLevelNumber", 1);
            Debug.Log("current level number in destination script   " + forestLevelNumber);

            // Unlocking only moves forward: finishing level 3 with 3 unlocked stores 4 in both
            // keys, while replaying level 1 with 5 unlocked stores 2 as the current level and
            // leaves 5 unlocked.
            forestLevelNumber++;
            if (forestLevelNumber > levelunlocked)
            {
                Debug.Log("working ");
                PlayerPrefs.SetInt("ForestLevelUnlocked", forestLevelNumber);
            }
            PlayerPrefs.SetInt("forestLevelNumber", forestLevelNumber);
        }


        int rateCount = PlayerPrefs.GetInt("RateCountGP", 0);
        rateCount++;
        // The rating prompt appears on every third completion, at counts 3, 6, 9 and so on.
        if (rateCount % 3 == 0)
        {
            RateUsScript.ShowRateDailogue();
        }
        PlayerPrefs.SetInt("RateCountGP", rateCount);

        StartCoroutine(showAd(2f));

    }


    private void DayScene()
    {
        Debug.Log("Starting DayScene sceneType ");
        dLight.GetComponent<Light>().color = new Color(214f / 255f, 227f / 255f, 251f / 255f);
        RenderSettings.skybox = DayskyBox;

    }

    private void NightScene()
    {
        Debug.Log("Starting NightScene sceneType ");
        dLight.GetComponent<Light>().color = new Color(10f / 255f, 19f / 255f, 36f / 255f);
        // Only the night variants set ambient light; the other scene types leave it as the scene
        // has it.
        RenderSettings.ambientLight = new Color(56f / 255f, 78f / 255f, 114f / 255f);
        RenderSettings.skybox = NightskyBox;
        

    }

    private void RainyScene()
    {
        Debug.Log("Starting RainyScene sceneType ");
        rain.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(91f / 255f, 117f / 255f, 169f / 255f);
        RenderSettings.skybox = RainskyBox;

    }

    private void SnowyScene()
    {
        Debug.Log("Starting SnowyScene sceneType ");
        Snow.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(91f / 255f, 117f / 255f, 169f / 255f);
        RenderSettings.skybox = RainskyBox;

    }

    private void RainyNightScene()
    {
        Debug.Log("Starting RainyNightScene sceneType ");
        rain.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(10f / 255f, 19f / 255f, 36f / 255f);
        RenderSettings.ambientLight = new Color(56f / 255f, 78f / 255f, 114f / 255f);
        RenderSettings.skybox = NightskyBox;
    }

    IEnumerator showAd(float delay)
    {

        yield return new WaitForSeconds(delay - 1f);
        AdsSDK.startAppAds.showIntertitialAd();
    }

}
