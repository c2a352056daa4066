/*
 * When an object tagged Bus enters this trigger, the level fails one second later, with failText
 * shown in gameFailText.
 */
using UnityEngine;
using UnityEngine.UI;
public class armyPersonRuin : MonoBehaviour
{
    public gamePlay gamePlayScript;
    public Text gameFailText;
    public string failText = "You Killed a solider.";
    private void OnTriggerEnter(Collider other)
    {
      if(  other.gameObject.tag.Equals("Bus"))
        {
            Invoke("CallGameFail", 1);


        }
    }
    void CallGameFail()
    {
        gameFailText.text = failText;

        gamePlayScript.GameFail();
    }

}
