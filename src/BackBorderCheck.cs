using UnityEngine;

/// <summary>
/// Trigger on the ship's stern that flags contact with a "Border" collider. Unlike the bow it
/// leaves shallowWater alone, since the forward gears are the way off a border behind.
/// </summary>
public class BackBorderCheck : MonoBehaviour {
    public static bool Is_Back = false;

    void Start()
    {
        Is_Back = false;
    }

    void OnTriggerEnter(Collider Cold)
    {
        if (Cold.gameObject.tag == "Border")
        {
            Is_Back = true;
        }
    }
    void OnTriggerExit(Collider Cold)
    {
        if (Cold.gameObject.tag == "Border")
        {
            Is_Back = false;
        }
    }
}
