using UnityEngine;

/// <summary>
/// The pose that a rewarded resume puts the player ship back to.
/// </summary>
public class watchvideo : MonoBehaviour {
    public static GameObject Ship;
    public static Vector3 ShipPosi;
    public static Quaternion ShipRot;
}
