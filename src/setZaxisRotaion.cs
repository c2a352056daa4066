/*
 * Every five seconds, starting at once, zeroes the object's Z rotation and keeps X and Y.
 */
using UnityEngine;

public class setZaxisRotaion : MonoBehaviour 
{
    void Awake()
	{
		InvokeRepeating ("setRotaionZ", 0f, 5);
	}
    

		void setRotaionZ(){
			gameObject.transform.eulerAngles = new Vector3 (gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y,0);
		}
}
