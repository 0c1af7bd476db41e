/*
 * Sets the static Is_Front flag and ShipController.shallowWater when this trigger touches an
 * object tagged Border, and clears both on exit.
 */
using UnityEngine;

public class FrontBorderCheck : MonoBehaviour {
    public static bool Is_Front = false;
    // Use this for initialization
    void Start () {
		
	}
    void OnTriggerEnter(Collider Cold)
    {
		// Overlaps are not counted, so leaving one border clears the flags even while another
		// border is still touched.
		if(Cold.gameObject.tag == "Border")
        {
            Is_Front = true;
            Debug.Log("FrontENTER:: " + Cold.gameObject.tag);
            ShipController.shallowWater = true;
        }
    }
    void OnTriggerExit(Collider Cold)
    {
        if (Cold.gameObject.tag == "Border")
        {
            Is_Front = false;
            Debug.Log("FrontEXIT:: " + Cold.gameObject.tag);
            ShipController.shallowWater = false;
        }
    }
}
