using UnityEngine;

/// <summary>
/// Switches the robot's vehicle form between its car and its truck.
/// </summary>
public class ComponantManagerScript : MonoBehaviour
{
    public GameObject car, truck;

    public void toCar()
    {
        car.SetActive(true);
        truck.SetActive(false);
    }

    public void toTruck()
    {
        car.SetActive(false);
        truck.SetActive(true);
    }
}
