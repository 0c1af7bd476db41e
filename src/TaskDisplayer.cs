/*
 * Slides a UI board to local y 330 to show it and to y 610 to hide it, using iTween. Awake
 * publishes the instance so other scripts can call it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskDisplayer : MonoBehaviour {
public static TaskDisplayer Instance;
public GameObject Board;
public Text MyAdventure;

	// Use this for initialization
	void Awake () {
	 Instance = this;
	}
	int count = 0;
	void Start () {
		
	}
	public void ShowTarget()
	{
		   // The board shows at 7 seconds and its hide starts at 12, so it stays up for about 4.5
		   // seconds.
		   iTween.MoveTo(Board,iTween.Hash("y",330,"time",0.5F,"delay",7.0F,"islocal",true,"easeType",iTween.EaseType.linear));
		   iTween.MoveTo(Board,iTween.Hash("y",610F,"time",1F,"delay",12.0F,"islocal",true,"easeType",iTween.EaseType.linear));

	}
	public void ShowPanel()
	{
		
		// While the level is running, calls alternate between showing the board and hiding it, and
		// the second call resets the count. Once the level has ended, the board is always hidden.
		if(!StaticVariables.sv_levelComplete && !StaticVariables.sv_levelFailed)
		{
		count++;
		
		if(count==1)
		{
		   iTween.MoveTo(Board,iTween.Hash("y",330F,"time",0.5F,"delay",0F,"islocal",true,"easeType",iTween.EaseType.linear));
		}
		else if(count==2)
		{
		  iTween.MoveTo(Board,iTween.Hash("y",610F,"time",0.5F,"delay",0F,"islocal",true,"easeType",iTween.EaseType.linear));
		  count=0;
		}
		}
		else
		{
		iTween.MoveTo(Board,iTween.Hash("y",610,"time",0.5F,"delay",0F,"islocal",true,"easeType",iTween.EaseType.linear));		 
		}
	}
}
