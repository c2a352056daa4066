// Stand-in for the vehicle manager of the vehicle physics package (namespace EVP): a list of vehicles and
// the selected one; SelectNextVehicle selects the next (wrapping), makes it active and the others inactive.
using UnityEngine;

namespace EVP
{
    public class VehicleManager : MonoBehaviour
    {
        public GameObject[] vehicles;
        int selected;

        public void SelectNextVehicle()
        {
            selected = (selected + 1) % vehicles.Length;
            for (int i = 0; i < vehicles.Length; i++) vehicles[i].SetActive(i == selected);
        }
    }
}
