using UnityEngine;

/// <summary>
/// Bobs its object up and down about the height it starts at, while enabled.
/// </summary>
public class ShipBobble : MonoBehaviour {
    public float height = 0.2f;
    public float speed = 2f;
    float startY;

    void Start()
    {
        startY = transform.localPosition.y;
    }

    void Update()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(p.x, startY + height * Mathf.Sin(Time.time * speed), p.z);
    }
}
