/*
 * Marks a parking stop. While the matching vehicle stays in the trigger a fill image grows, and
 * once it is full the stop hands control to its parent StopHandlerScript. A static delegate lets
 * that handler reset the fill of every enabled stop at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class destinationScript : MonoBehaviour
{
    public Image parking;
    public GameObject cameraObject;
    public GameObject ParentObject;
    public gamePlay gamePlayScript;
    public bool isParkingFill = false;
    public bool isFinalPoint = false;
    public bool IsRobot=false;
    public bool IsCar=false;

    public delegate void resetimage();
    public static resetimage ResetParkingImage;
    int currentTruckNumber;
    /// <summary>
    /// The tag of the vehicle that parks at this stop.
    /// </summary>
    string vehicleTag="Bus";
    private void OnEnable()
    {
        // Subscribing only while enabled keeps hidden stops out of the shared reset.
        ResetParkingImage += resetParkingImage;
    }
    private void OnDisable()
    {
        ResetParkingImage -= resetParkingImage;
    }

    private void Awake()
    {
        parking.fillAmount = 0f;
        parking.gameObject.SetActive(true);
        cameraObject.SetActive(false);
        currentTruckNumber = PlayerPrefs.GetInt("SelectedTruck", 1);

        // IsRobot switches the awaited tag to Player; otherwise the tag stays Bus.
        if (IsRobot)
        {
            vehicleTag = "Player";
        }
        else if (IsCar)
        {
            vehicleTag = "Bus";
        }

    }
    void resetParkingImage()
    {
        parking.fillAmount = 0f;
        parking.gameObject.SetActive(true);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag.Equals(vehicleTag))
        {
            if (parking.fillAmount < 1f && !isParkingFill)
            {
                // The image fills by 0.25 per second, so the vehicle must stay about four seconds;
                // leaving the trigger sets it back to zero and the wait starts over.
                parking.fillAmount += Time.deltaTime * 0.25f;
            }
            else if (!isParkingFill)
            {
                
                // The flag makes SwapSpots run only once, even though the trigger keeps reporting
                // the stay.
                isParkingFill = true;
                SwapSpots();
            }
        }
    }


    private void OnTriggerExit(Collider other)
    {
      if(other.gameObject.tag.Equals(vehicleTag))
        {
            parking.fillAmount = 0f;

        }
    }


    public void SwapSpots()
    {
        parking.gameObject.SetActive(false);

        gamePlayScript.GamePlayControls.SetActive(false);
        cameraObject.SetActive(true);
        StartCoroutine(SwapPoints(0));
    }

    IEnumerator SwapPoints(float delay)
    {
        // On a middle stop the controls come back at once; on the final stop the camera stays on
        // and the controls stay hidden for the level-complete sequence.
        if (!isFinalPoint)
        {
            Debug.Log("waiting for pilice man  ");
            Debug.Log("wait is over  ");

            cameraObject.SetActive(false);

            gamePlayScript.GamePlayControls.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }
        // Clears isTimeStarted and cancels the scheduled timeChekker calls before the handler
        // advances to the next stop or ends the level.
        gamePlay.isTimeStarted = false;
        gamePlayScript.CancelInvoke("timeChekker");


        ParentObject.GetComponent<StopHandlerScript>().ActivateNewSpot();
        Debug.Log("activated new point ");

    }

}
