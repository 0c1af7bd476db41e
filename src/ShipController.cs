using UnityEngine;

/// <summary>
/// Drives the player ship: GearSystem writes the throttle into input.y, the steering axis fills
/// input.x, and the ship yaws and moves along its heading unless its Rigidbody is kinematic.
/// </summary>
public class ShipController : MonoBehaviour
{
    public Vector2 input;
    public static float mSpeed;
    public static bool shallowWater;
    public float speed = 10f;
    public float turnRate = 40f;

    // Statics outlive the scene, so each level starts afloat, as ShipResponse resets its own.
    void Start()
    {
        shallowWater = false;
    }

    void Update()
    {
        input = new Vector2(Input.GetAxis("Horizontal"), input.y);
    }

    void FixedUpdate()
    {
        // In reverse GearSystem sets mSpeed itself.
        if (GearSystem.mi_gearValue < 3)
        {
            mSpeed = shallowWater ? 0 : input.y;
        }
        if (GetComponent<Rigidbody>().isKinematic)
            return;
        transform.Rotate(new Vector3(0, input.x * turnRate * Time.deltaTime, 0));
        transform.position += transform.forward * mSpeed * speed * Time.deltaTime;
    }
}
