/*
 * Runs a step-by-step tutorial on level 1. One second after start it shows a text panel and pauses
 * the game. Each call to On_Touch_Normal resumes time and advances a tap counter, which hides the
 * current hint and schedules the next one. Hand objects, animated with looping iTween tweens,
 * point at the lever, the wheel and the camera-drag area. GoDrag stops and hides them between
 * steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Helppage : MonoBehaviour
{

	public static  bool Help_Over ;
	public  GameObject Hand_Ster ;
	public GameObject Hand_Slid;
	public Text MaterInst;

	public static Helppage Instance;
	public GameObject WarningSet;
	private int tapcount;


	void  Awake () 
	{
		Instance = this;
		// Hands and panel start hidden, since the tutorial only runs on level 1.
		Hand_Ster.SetActive (false);
		Hand_Slid.SetActive (false);
		WarningSet.SetActive (false);
	}
	// Use this for initialization
	void  Start ()
	{
		Help_Over = false;

		// Help runs only for level 1, and not once the level is marked complete or failed.
		if(StaticVariables.my_levelSelected == 1 && !StaticVariables.sv_levelComplete && !StaticVariables.sv_levelFailed)
		{
			tapcount = 0 ;

			// The one-second delay counts scaled time, so it fires before BasicHelp sets the time
			// scale to 0.
			Invoke("BasicHelp" , 1.0f);


		}
	

	}
	void BasicHelp()
	{
		WarningSet.SetActive (true);
		MaterInst.text = "Drive the Ship to the port within the time limit.";
		// Freezing time holds the game on the message until On_Touch_Normal sets the time scale
		// back to 1.
		Time.timeScale = 0;
	}

	public void ShowHelpForAccelarator()
	{

		if (StaticVariables.my_levelSelected == 1) 
		{

			WarningSet.SetActive (true);
			MaterInst.text = "\n1.Use Lever to move Ship forward/backward.";
			Hand_Slid.SetActive (true);

			// Moves the hand 20 units up in local space and back, 0.75 s each way, starting after
			// 0.5 s and looping until stopped.
			iTween.MoveTo(Hand_Slid.gameObject, iTween.Hash("y",20, "time",0.75 , "delay",0.5, "islocal",true,"easeType",iTween.EaseType.linear,"loopType","PingPong"));
		}

	}


	// This method for Showing Help For Steerring
	void ShowHelpForSteer()
	{
		if (StaticVariables.my_levelSelected == 1)
		{
			WarningSet.SetActive (true);
			iTween.Stop (Hand_Slid);
			Hand_Slid.SetActive (false);
			MaterInst.text = "Use wheel to turn ship.";
			Hand_Ster.SetActive (true); 

			// Swings the hand to a local z rotation of 270 degrees and back every 0.8 s, looping
			// until GoDrag stops it.
			iTween.RotateTo (Hand_Ster.gameObject, iTween.Hash ("z", 270, "time", 0.8, "delay", 0, "islocal", true, "easeType", iTween.EaseType.linear, "loopType", "PingPong"));
		}
	}
	public void On_Touch_Normal()
	{
		// When user Touch screen Tutroils are reverted to its normal state
		Time.timeScale = 1;
		// Taps still count when skipHelp is set, but then no branch below runs; a fifth or later
		// tap also does nothing.
		tapcount = tapcount + 1;



		if (tapcount == 1 && !StaticVariables.skipHelp) 
		{
			// The first tap brings in the game controls and clears the opening message.
			GameManager.Instance.MyCarGui_Come ();
			GoDrag ();
		} 
		else if (tapcount == 2 &&  !StaticVariables.skipHelp) {

			GoDrag ();
			// The next hint comes 3 s after the tap; Invoke waits in scaled time, which the line
			// above has set back to 1.
			Invoke ("ShowHelpForSteer",3.0f);
		} 
		else if (tapcount == 3 &&  !StaticVariables.skipHelp) {

			GoDrag ();
			Invoke ("ShowHelpForCamDrag",3.0f);
		} 
		else if (tapcount == 4 &&  !StaticVariables.skipHelp) {

			CloseHelpPage ();
		}



	}
	void ShowHelpForCamDrag()
	{

		if (StaticVariables.my_levelSelected == 1) 
		{

			WarningSet.SetActive (true);
			MaterInst.text = "Tap and drag to change Camera View.";
			Hand_Slid.SetActive (true);


			// The zero-time tween snaps the hand to local (-300, -100); the second then sweeps x
			// to 300 and back each second, starting 0.1 s later.
			iTween.MoveTo(Hand_Slid.gameObject, iTween.Hash("x",-300,"y",-100, "time",0f , "delay",0.0f, "islocal",true,"easeType",iTween.EaseType.linear));
			iTween.MoveTo(Hand_Slid.gameObject, iTween.Hash("x",300 , "time",1.0f , "delay",0.1f, "islocal",true,"easeType",iTween.EaseType.linear,"loopType","PingPong"));
		}
		


	}




	void GoDrag()
	{
		// The ping-pong tweens have no end of their own, so they are stopped before both hands and
		// the panel are hidden.
		iTween.Stop (Hand_Slid);
		iTween.Stop (Hand_Ster);
		Hand_Ster.SetActive (false);
		Hand_Slid.SetActive (false);
		WarningSet.SetActive (false);


		

	}

	public void CloseHelpPage()
	{

		GoDrag ();
		this.gameObject.SetActive (false);

	}


	public void SkipMyHelp()
	{
		print ("SkyHelp bool True.........");
		// Undoes the pause from BasicHelp, which CloseHelpPage alone leaves in place.
		Time.timeScale = 1;
		CloseHelpPage ();

	}


}
