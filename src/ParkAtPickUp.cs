/*
 * Handles a pickup zone. On each trigger entry it records, by object name, whether the ship's
 * front or back came in, and exits clear those marks. When both are inside, it freezes the ship,
 * turns off the bobbing, starts the passengers climbing, and hides this zone's mesh and disables
 * its collider, so it sends no more trigger events.
 */
using UnityEngine;

public class ParkAtPickUp : MonoBehaviour {

	private Rigidbody my_ship;

	private bool ShipFront;
	private bool ShipBack;

	private GameObject Bobble;

	public void Start () {

		my_ship=GameObject.FindGameObjectWithTag ("Vehicle").gameObject.GetComponent<Rigidbody> ();
		Bobble = GameObject.Find ("Bobble").gameObject;
	}
	
	void OnTriggerEnter(Collider Cold)
	{
		if (Cold.gameObject.name=="ShipBack")
		{
			ShipBack=true;
			Debug.Log ("ShipBack");
		}
		if (Cold.gameObject.name=="ShipFront")
		{
			ShipFront=true;
			Debug.Log ("ShipFront");
		}
		// The check runs only on entry, so parking succeeds only at the moment the second part
		// enters while the first is still inside.
		ParkCheck ();
	}
	
	void OnTriggerExit(Collider Cold)
	{
		if (Cold.gameObject.name=="ShipBack")
		{
			ShipBack=false;
			Debug.Log ("shipBack Exit");
		}
		if (Cold.gameObject.name=="ShipFront")
		{
			ShipFront=false;
			Debug.Log ("shipBack Exit");
		}
	}

	public void ParkCheck()
	{
		Debug.Log ("Yes.CAME");
		if (ShipFront && ShipBack)
		{
			my_ship.isKinematic=true;
			Bobble.GetComponent<ShipBobble>().enabled=false;
			ShipResponse.Instance.Call_PassengersToClimb();
			
			GameManager.Instance.MyCarGui_Go();
			this.gameObject.GetComponent<MeshRenderer>().enabled=false;
			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			
		}
	}
}
