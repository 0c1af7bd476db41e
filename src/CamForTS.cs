using UnityEngine;

/// <summary>
/// Ship selection camera: moves to the position kept for the ship on show.
/// </summary>
public class CamForTS : MonoBehaviour {
    public static CamForTS Instance;
    public Transform[] CamPositions;

    void Awake()
    {
        Instance = this;
    }

    public void At_FirstTruck(int index)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", CamPositions[index].position, "time", 0.5f));
    }
}
