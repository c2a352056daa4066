using UnityEngine;

/// <summary>
/// purpose:- to override the setting of x axis angle in intersection area 
///           to stable the traffic cars
///        sets car x axis angle to 345f;
/// </summary>

public class setXAxisForNavMesh : MonoBehaviour
{

    /// <summary>
    /// In degrees. 345 tilts the car 15 degrees from level.
    /// </summary>
    public float x_Axis_Val = 345;    
        /// <summary>
        /// Runs on every physics step while a Traffic object stays inside, so its tilt is forced
        /// for as long as it remains.
        /// </summary>
        void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag.Equals("Traffic"))
            {
            
            Debug.Log("settle x direction ");
                other.gameObject.transform.eulerAngles = new Vector3(x_Axis_Val, other.gameObject.transform.eulerAngles.y, other.gameObject.transform.eulerAngles.z);
            }
    }
    
}
