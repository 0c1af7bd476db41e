using UnityEngine;

public class StarRot : MonoBehaviour
{
    // Update is called once per frame
    void Update () 
    {
        // Turns one degree per frame without deltaTime, so spin speed depends on frame rate.
        transform.Rotate(Vector3.back * 1.0f);
    }
}
