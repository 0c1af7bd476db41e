using UnityEngine;

/// <summary>
/// Moves an AI ship forward at its speed; checkForRendering1 stops it when something is ahead.
/// </summary>
public class AICarScript : MonoBehaviour {
    public float speed = 5f;
    float cruiseSpeed;

    void Awake()
    {
        cruiseSpeed = speed;
    }

    void Update()
    {
        transform.position += transform.forward * speed * Time.deltaTime;
    }

    public void makeMeStop()
    {
        speed = 0;
    }

    public void makeMeMove()
    {
        speed = cruiseSpeed;
    }
}
