using UnityEngine;
using SWS;
public class trafficHandler : MonoBehaviour 
{
	public GameObject[] trucks;		
	Transform target;
	splineMove sm;
	float distance;
	bool isPausedNearTruck;


	void Start () 
	{
		int selectedTruckNumber =  PlayerPrefs.GetInt("SelectedTruck", 1);
		// SelectedTruck is 1-based, so 1 picks trucks[0]. trucks needs that many entries.
		target = trucks[selectedTruckNumber-1].transform;
		sm = gameObject.GetComponent<splineMove>();
	}
	
	
	void Update () 
	{
		distance = Vector3.Distance(target.position, gameObject.transform.position);
		// Pauses the path follower within 20 units of the chosen truck. isPausedNearTruck makes Resume
		// run once after moving away, not every frame.
		if(distance < 20)
		{
			sm.Pause(0);
			isPausedNearTruck = true;
		}
		else if(isPausedNearTruck)
		{
			isPausedNearTruck = false;
			sm.Resume();
		}	

	}
}
