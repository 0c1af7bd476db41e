using UnityEngine;

/// <summary>
/// On the player ship: touching an AI ship before the level is complete holds that ship and fails
/// the level.
/// </summary>
public class Trig_LC : MonoBehaviour {
    public static bool IsHit;

    void Start()
    {
        IsHit = false;
    }

    void OnTriggerEnter(Collider Cold)
    {
        if (Cold.gameObject.tag == "AI_SHIP" && !ShipResponse.Is_LevelComp)
        {
            IsHit = true;
            // ResetShip frees the held ship again.
            GameManager.AI_Ship = Cold.gameObject;
            Cold.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            GameManager.Instance.LevelFail();
        }
    }
}
