/*
 * Plays a short exchange between an agent and a driver at scene start. The agent's line shows at
 * once and the driver's reply follows two seconds later. At five seconds both texts are emptied
 * and both portraits hidden. Start looks up the four UI objects by name, so they must exist in the
 * scene by then; the level-complete lines are set only through their own methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPlayerSuggest : MonoBehaviour 
{
	private Text DriverParah;
	private Text AgentParah;


	private GameObject DriverPic;
	private GameObject AgentPic;

	void  Start () 
	{

		DriverPic = GameObject.Find ("DriverPic").gameObject;
		AgentPic = GameObject.Find ("AgentPic").gameObject;

		DriverParah = GameObject.Find ("Driver_Text").GetComponent<Text> ();
		AgentParah = GameObject.Find ("Agent_Text").GetComponent<Text> ();
		AgntInstruct_GS ();

	}

	public void AgntInstruct_GS()
	{
		AgentParah.text = "Hai..You have to pickup the crowd.\nDrop at the destination.";
		// Both timers start together, so the clear at 5 s comes 3 s after the reply.
		Invoke ("DrivrReply_GS" , 2);
		Invoke ("RemoveCommu_GS" , 5);
	}

	public void DrivrReply_GS()
	{
		DriverParah.text = "Ok..Boss..I will.\nCan you guide me the route.";
	}

	public void AgntInstruct_LC()
	{
		AgentParah.text = "Well Done!\nYou did GoodJob.";
	}

	public void DrivrReply_LC()
	{
		DriverParah.text = "Thanku..Boss";
	}

	public void RemoveCommu_GS()
	{
		DriverParah.text = string.Empty;
		AgentParah.text = string.Empty;
		DriverPic.SetActive (false);
		AgentPic.SetActive (false);

	}
}
