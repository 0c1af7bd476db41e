/*
 * At start, slides three toys in from fixed local positions to where they were placed, each over
 * five seconds, starting at 20, 30 and 40 seconds.
 */
using UnityEngine;

public class PlaneMove2Level : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
    {
        Invoke("DragAirplanes",0);
        
	}

    public GameObject[] Toys;


    void DragAirplanes()
    {

        // MoveFrom tweens from the given point back to the object's current local position.
        iTween.MoveFrom(Toys[0].gameObject, iTween.Hash("x", 150.5f, "y", 6.5f, "z", 50, "time", 5, "delay", (20f), "islocal", true, "easeType", iTween.EaseType.easeInSine));
        iTween.MoveFrom(Toys[1].gameObject, iTween.Hash("x", 135, "y", 5.8f, "z", 28, "time", 5, "delay", (30f), "islocal", true, "easeType", iTween.EaseType.easeInSine));
        iTween.MoveFrom(Toys[2].gameObject, iTween.Hash("x", 183, "y", 6.85, "z", 9.4, "time", 5, "delay", (40f), "islocal", true, "easeType", iTween.EaseType.easeInSine));

    }

	
	
}
