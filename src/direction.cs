using UnityEngine;
using CnControls;


public class direction : MonoBehaviour
{
    GameObject target1,finaldestination;

    // Use this for initialization
    void Start ()
    {
	finaldestination = GameObject.Find("Lc_Trig");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void SmoothLookAtt()
	{
	 Vector3 relativePos = target1.transform.position - transform.position;
 
    // the second argument, upwards, defaults to Vector3.up
   Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
    // Lerp clamps its factor to 1, so at low frame rates the turn snaps straight to the target.
    transform.rotation = Quaternion.Lerp(transform.rotation, rotation, 5 * Time.deltaTime);
	
	}
}
