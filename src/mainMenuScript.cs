/*
 * Runs the main menu: it restores normal time, plays menu music and shows the top banner. It sends
 * the player to level or truck selection, and GameConstant.isTruckButtonClicked records which
 * button was used. Escape quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using AdsSDK;

public class mainMenuScript : MonoBehaviour {

    public GameObject Loading;
    void Awake()
    {
        // timeScale can still be 0 from a paused or failed game, because it persists across scene
        // loads.
        Time.timeScale = 1;

        Loading.SetActive(false);
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
    }

    void Start()
    {
        startAppAds.ShowBanner();
    }

	public void play(){

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Loading.SetActive(true);
        GameConstant.isTruckButtonClicked = false;

        SceneManager.LoadScene("LevelSelection");
	}


    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Debug.Log("Escape button pressed and game is quit ");
            Application.Quit();
        }
    }
	public void Trucks(){

        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Loading.SetActive(true);
        GameConstant.isTruckButtonClicked = true;
        SceneManager.LoadScene("TruckSelection");
	}

   

    /// <summary>
    /// The delay uses scaled time; the interstitial goes through startAppAds, as the gameplay
    /// requests do.
    /// </summary>
    IEnumerator showAd(float delay)
    {

        yield return new WaitForSeconds(delay);
        startAppAds.showIntertitialAd();
    }

    IEnumerator playmainMenu(float delay)
    {

        yield return new WaitForSeconds(delay);
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
    }


    public void moreApps()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

    }
}
