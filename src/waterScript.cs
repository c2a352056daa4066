/*
 * Scrolls the water texture every frame; a Bus-tagged collider entering the trigger shows a fail
 * message and calls GameFail half a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class waterScript : MonoBehaviour {
	public gamePlay gamePlayScript;
	public Text gameFailText;
	public Material waterMat;
	private float offset;
	public float ValueAdditionOffset=0.01f;

	void Update () {
		// The step is added once per frame, so scroll speed follows the frame rate.
		offset += ValueAdditionOffset;
		waterMat.mainTextureOffset = new Vector2 (0, offset);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals ("Bus")) {
			Debug.Log ("in trigger for water  ");
			Invoke ("CallGameFail", 0.5f);
		}
	}
	void CallGameFail()
	{
		gameFailText.text = "Drive Safe! , Sharp turns took many lives.  ";
		gamePlayScript.GameFail ();
	}
}
