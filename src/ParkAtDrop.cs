/*
 * Handles a drop-off zone. While the ship's front and back objects are inside the trigger, it
 * fills a progress bar, and one second after both are in it completes the drop. ParkCheck destroys
 * the zone, counts the point and freezes the ship. When the count reaches
 * GameManager.PickUpPoints, it declares the level complete or failed from the star flag and resets
 * the count. Awake finds the UI objects before Start hides one of them, since GameObject.Find
 * skips inactive objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkAtDrop : MonoBehaviour {

	private Rigidbody my_ship;

	private bool ShipFront;
	private bool ShipBack;

	private GameObject BarSliderBg;
	private GameObject ProgressBar;

	void Awake()
	{
		BarSliderBg=GameObject.Find ("ParkCheck_UI");
		ProgressBar=GameObject.Find ("ProgressBar");
	}
	
	public void Start () {

		my_ship=GameObject.FindGameObjectWithTag ("Vehicle").gameObject.GetComponent<Rigidbody> ();
		BarSliderBg.SetActive (false);
	}
	
	void OnTriggerStay(Collider Cold)
	{
		// Colliders are matched by object name. The fill is 0.25 for the front alone, 0.5 for the
		// back alone and 1 for both.
		BarSliderBg.gameObject.SetActive (true);
		print ("Parking Area.........."+Cold.gameObject.name); 
		if (Cold.gameObject.name == "ShipFront") {
			ProgressBar.GetComponent<Image> ().fillAmount = 0.25f;
			ShipFront = true;
			Debug.Log ("ShipFront");
		}
		if (Cold.gameObject.name == "ShipBack") {
			ProgressBar.GetComponent<Image> ().fillAmount = .5f;
			ShipBack = true;
			Debug.Log ("ShipBack");
		}

		if (ShipFront && ShipBack) {
			ProgressBar.GetComponent<Image> ().fillAmount = 1;
			// Invoked once while both are inside; ParkCheck rechecks both flags, so leaving before
			// the second passes cancels the park.
			if (!IsInvoking ("ParkCheck")) Invoke ("ParkCheck", 1f);
			Debug.Log ("Yes.");
		}
	}

	/// <summary>
	/// Leaving drops the fill to 0.25 for a part that was counted. Once neither part is inside, the
	/// bar resets to 0 and hides.
	/// </summary>
	void OnTriggerExit(Collider Cold)
	{
		if (Cold.gameObject.name=="ShipBack")
		{
			if (!ShipBack)
			{
				ProgressBar.GetComponent<Image>().fillAmount=0;
			}
			else{
				ProgressBar.GetComponent<Image>().fillAmount=0.25f;
			}
			ShipBack=false;
			Debug.Log ("shipBack Exit");
		}
		if (Cold.gameObject.name=="ShipFront")
		{
		    if (!ShipFront)
			{
				ProgressBar.GetComponent<Image>().fillAmount=0;
			}
			else{
				ProgressBar.GetComponent<Image>().fillAmount=0.25f;
			}
			ShipFront=false;
			Debug.Log ("shipBack Exit");
		}

		if (!ShipFront && !ShipBack)
		{
			ProgressBar.GetComponent<Image>().fillAmount=0;
			BarSliderBg.gameObject.SetActive (false);
		}
	}

	public void ParkCheck()
	{
		BarSliderBg.gameObject.SetActive (false);
		if (ShipFront && ShipBack)
		{
			BarSliderBg.gameObject.SetActive (false);
			BarSliderBg.gameObject.transform.localScale=new Vector3(0,0,0);
			// Destroy takes effect at the end of the frame, so the rest of this method still runs.
			Destroy (this.gameObject);
			GameManager.PickUpPointsCount++;
			print("PickUp One Completed here............... Jordan :" + GameManager.PickUpPointsCount);
			ShipResponse.Instance.Call_PassengersToDrop();
			GearSystem.Instance.gearSlider.value=2;
			my_ship.isKinematic=true;
			ShipController.shallowWater = true;
			
			GameManager.Instance.MyCarGui_Go();


			// For example, with PickUpPoints at 3, the third completed drop decides the level.
			if (GameManager.PickUpPointsCount >= GameManager.PickUpPoints) {
				if(GameManager.AllStarsCollected){
					StaticVariables.sv_levelComplete = true;
					ShipResponse.Is_LevelComp = true;
					ShipResponse.Instance.Call_PassengersToDrop();
					Debug.Log("allstars="+GameManager.AllStarsCollected + "LvlComp" + StaticVariables.sv_levelComplete );
					GameManager.PickUpPointsCount=0;
				}
				else{
					print ("Level Fail ...."+ "Stars:" + GameManager.AllStarsCollected);
					GameManager.PickUpPointsCount=0;
					StaticVariables.sv_levelFailed=true;
					GameManager.Instance.LevelFail();
					Debug.Log("allstars="+GameManager.AllStarsCollected + "LvlFail" + StaticVariables.sv_levelFailed );
					
				}
				
			}
		}
	}
}
