using UnityEngine;

/// <summary>
/// Switches between the main camera and the door camera while passengers get on and off.
/// </summary>
public class CameViewManager : MonoBehaviour {
    public static CameViewManager Instance;
    public GameObject MainCam;
    public GameObject DoorCam;

    void Awake()
    {
        Instance = this;
    }

    public void DoorOpenCam()
    {
        DoorCam.SetActive(true);
        MainCam.SetActive(false);
    }

    public void DoorCloseCam()
    {
        MainCam.SetActive(true);
        DoorCam.SetActive(false);
    }
}
