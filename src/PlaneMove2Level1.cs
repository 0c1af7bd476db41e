/*
 * On start, schedules the same three-step sequence for each of three toys, staggered by ten
 * seconds. Each toy slides in from a fixed local point to its placed position, pitches to 352
 * degrees on x, then flies to a shared far point. Each step's delay is counted from Start, so the
 * steps chain only through their timing.
 */
using UnityEngine;

public class PlaneMove2Level1 : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
    {
        Toy1Move();
        Toy2Move();
        Toy3Move();
	}

    public GameObject[] Toys;

    void Toy1Move()
    {
        iTween.MoveFrom(Toys[0].gameObject, iTween.Hash("x", 150.5f, "y", 6.5f, "z", 50, "time", 5, "delay", (20f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        // Begins at 24, one second before the slide-in ends at 25, so the pitch finishes as the
        // toy arrives.
        iTween.RotateTo(Toys[0].gameObject, iTween.Hash("x", 352, "time", 1, "delay", (24), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        // Begins at 24.5, while the one-second pitch is still turning.
        iTween.MoveTo(Toys[0].gameObject, iTween.Hash("x", -214, "y", 84, "z", -236, "time", 5, "delay", (24.5f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

    }

    void Toy2Move()
    {
        iTween.MoveFrom(Toys[1].gameObject, iTween.Hash("x", 135, "y", 5.8f, "z", 28, "time", 5, "delay", (30f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        iTween.RotateTo(Toys[1].gameObject, iTween.Hash("x", 352, "time", 1, "delay", (34), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        iTween.MoveTo(Toys[1].gameObject, iTween.Hash("x", -214, "y", 84, "z", -236, "time", 5, "delay", (34.5f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

    }

    void Toy3Move()
    {

        iTween.MoveFrom(Toys[2].gameObject, iTween.Hash("x", 183, "y", 6.85, "z", 9.4, "time", 5, "delay", (40f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        iTween.RotateTo(Toys[2].gameObject, iTween.Hash("x", 352, "time", 1, "delay", (44), "islocal", true, "easeType", iTween.EaseType.easeInSine));

        iTween.MoveTo(Toys[2].gameObject, iTween.Hash("x", -214, "y", 84, "z", -236, "time", 5, "delay", (44.5f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

    }
	
	
}
