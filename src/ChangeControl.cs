/*
 * Each call flips the flag, saving Touch under MobileControlType when it turns on and Tilt when it
 * turns off, then has the race's player car call ShiftControls.
 */
using UnityEngine;
using RGSK;

public class ChangeControl : MonoBehaviour
{

    public bool isAccelerometerControl;
    public void ChangeConrolts()
    {
        isAccelerometerControl = !isAccelerometerControl;
        if (isAccelerometerControl)
        {
            PlayerPrefs.SetString("MobileControlType", "Touch");
            RaceManager.instance.playerCar.GetComponent<PlayerControl>().ShiftControls();
        }
        else
        {
            PlayerPrefs.SetString("MobileControlType", "Tilt");
            RaceManager.instance.playerCar.GetComponent<PlayerControl>().ShiftControls();
        }
    }
}
