// Stand-in for the racing kit: the race manager and the player car's controls.
using UnityEngine;

namespace RGSK
{
    public class RaceManager : MonoBehaviour
    {
        public static RaceManager instance;
        public GameObject playerCar;
        public Transform playerSapwnedAt;

        void Awake() => instance = this;
    }

    public class PlayerControl : MonoBehaviour
    {
        public string controlType;                                  // "Touch" or "Tilt": the steering in use

        public void ShiftControls() => controlType = PlayerPrefs.GetString("MobileControlType");
    }
}
