/*
 * When a collider tagged Bus enters, the camera button is shown and animated for five seconds, and
 * otherSideCollider is turned off for twenty-five seconds; both delays use scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class switchCamera : MonoBehaviour {

	public GameObject changeCameraButton;
	public GameObject otherSideCollider;
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("Bus"))
		{
			otherSideCollider.SetActive(false);
			changeCameraButton.SetActive(true);
			StartCoroutine(activateOtherSideCollider(25));
			changeCameraButton.GetComponent<Animator>().enabled = true;
			StartCoroutine(HideCamButton(5));
		}
	}

	IEnumerator activateOtherSideCollider(float delay)
	{
		yield return new WaitForSeconds(delay);
		otherSideCollider.SetActive(true);
	}

	IEnumerator HideCamButton(float delay)
	{
		yield return new WaitForSeconds(delay);
		changeCameraButton.SetActive(false);
	}
}
