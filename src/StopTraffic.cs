/*
 * Pauses the splineMove on this object's grandparent while an object tagged Bus is inside this
 * trigger, and resumes it when that object leaves.
 */
using UnityEngine;

public class StopTraffic : MonoBehaviour
{
    SWS.splineMove SM;
    // Start is called before the first frame update
    void Start()
    {
        SM = transform.parent.parent.gameObject.GetComponent<SWS.splineMove>();
    }

    private void OnTriggerEnter(Collider other)
    {
      if(  other.gameObject.tag.Equals("Bus"))
        {
            SM.Pause(0);

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("Bus"))
        {
            SM.Resume();
            Debug.Log("out ");

        }
    }
}
