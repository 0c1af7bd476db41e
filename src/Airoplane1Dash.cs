/*
 * When a collider tagged Vehicle enters this trigger, moves the first entry of Toys in local space
 * and pitches it on the way.
 */
using UnityEngine;

public class Airoplane1Dash : MonoBehaviour
{
    void OnTriggerEnter(Collider Cold)
    {
        if (Cold.gameObject.CompareTag("Vehicle"))
        {
            Toy1Move();
        }
    }

    public GameObject[] Toys;


    void Toy1Move()
    {

        iTween.MoveTo(Toys[0].gameObject, iTween.Hash("x", -62f, "y", 6f, "z", (1263), "time", 5, "delay", (0f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        // Starts two seconds into the five-second move.
        iTween.RotateTo(Toys[0].gameObject, iTween.Hash("x", -10, "time", 1, "delay", (2), "islocal", true, "easeType", iTween.EaseType.easeInSine));

    }
}
