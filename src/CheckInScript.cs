using UnityEngine;

/// <summary>
/// On the player's car and truck. A waiting police man that touches the vehicle checks in: he leaves the
/// stop and the next seat shows him. Seats are numbered from 1 and hidden until checked in.
/// </summary>
public class CheckInScript : MonoBehaviour
{
    public GameObject[] seatedPoliceMen;

    // The vehicle enabled last is the one in use.
    private static CheckInScript activeVehicle;

    void OnEnable()
    {
        activeVehicle = this;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Police"))
        {
            GameConstant.totalPoliceMen++;
            GameConstant.policeCountOnPoint++;
            other.gameObject.SetActive(false);
            seatedPoliceMen[GameConstant.totalPoliceMen - 1].SetActive(true);
        }
    }

    public static void DisablePoliceMan(int number)
    {
        activeVehicle.seatedPoliceMen[number - 1].SetActive(false);
    }
}
