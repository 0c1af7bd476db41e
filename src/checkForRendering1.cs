/*
 * Freezes an AI vehicle when something tagged Vehicle, AIcars or mainBus lies within 50 units
 * straight ahead, and releases it once the path is clear. StopMe makes the body kinematic,
 * disables AICarScript and schedules the parent object to be deactivated after 10 seconds. StartMe
 * undoes all of that and cancels the pending deactivation.
 */
using UnityEngine;

public class checkForRendering1 : MonoBehaviour
{
    // Use this for initialization
	private Transform target;
    void Start ()
    {
	target = transform;
	}
	
public void StopMe(){
	 gameObject.GetComponent<Rigidbody>().isKinematic=true;
	 gameObject.isStatic=true;
	 gameObject.GetComponent<AICarScript>().enabled=false;
	 gameObject.GetComponent<AICarScript>().makeMeStop();
	 print("......................");
	 Invoke("tryingToRemoveMe",10f);
	}
	
	void tryingToRemoveMe(){
	 transform.parent.gameObject.SetActive(false);
	}
	public void StartMe(){
	  gameObject.GetComponent<Rigidbody>().isKinematic=false;
	 gameObject.isStatic=false;
	 gameObject.GetComponent<AICarScript>().enabled=true;
	 gameObject.GetComponent<AICarScript>().makeMeMove();
	 CancelInvoke("tryingToRemoveMe");
	}
	// Update is called once per frame
    void Update ()
    {
	
	Debug.DrawRay(transform.position, transform.forward*10, Color.red);
	
			RaycastHit hit;
		if(Physics.Raycast(transform.position,transform.forward,out hit,50f))
		{
		// A ship that is already stopped is not stopped again.
		if((hit.transform.tag=="Vehicle" || hit.transform.tag=="AIcars" || hit.transform.tag=="mainBus") && gameObject.GetComponent<Rigidbody>().isKinematic==false)
		 {
		 StopMe();
		  print("testing____________________");
	     }
		 }
		else if(gameObject.GetComponent<Rigidbody>().isKinematic==true){
		StartMe();
		}
	}
}
