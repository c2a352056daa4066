/*
 * When this object hits a collider tagged Earth, it shows failText and calls gamePlay.GameFail one
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class objectDrop : MonoBehaviour {

	public gamePlay gamePlayScript;
	public Text gameFailText;
	public string failText = "You dropped the Important weapons ";
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("Earth"))
		{

			Invoke("CallGameFail",1);
		}
	}

	void CallGameFail()
	{
		gameFailText.text = failText;
		gamePlayScript.GameFail();
	}
}
