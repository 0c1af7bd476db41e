/*
 * Shows why a level was lost, picked from three global flags, then grows its buttons and title
 * panels to full scale with staggered tweens. The score stored under the SHIPSIMULATOR key is read
 * into the static LvlFscore only when the level is marked failed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailPage : MonoBehaviour 
{

	public   Text MatterReason;
	public static  int LvlFscore;
	public GameObject[] Btns;
	public GameObject[] Panel_Tit;

	void  Start()
	{
		if (StaticVariables.sv_levelFailed) 
		{
			LvlFscore = PlayerPrefs.GetInt ("SHIPSIMULATOR");

		}

		// The second and third tests reduce to hit-without-time-out and time-out-without-hit. When
		// both flags are set, or neither is and all stars were collected, no reason is written.
		if (!GameManager.AllStarsCollected && !Trig_LC.IsHit && !TimeManager.timerfalse) 
		{
			MatterReason.text = "You did not collect all the stars!";
		}
		else if((Trig_LC.IsHit && !TimeManager.timerfalse && !GameManager.AllStarsCollected) || (Trig_LC.IsHit && !TimeManager.timerfalse && GameManager.AllStarsCollected))
		{
			MatterReason.text = "Do not hit ships and other objects!";
		}
		else if((TimeManager.timerfalse && !Trig_LC.IsHit && !GameManager.AllStarsCollected) || (TimeManager.timerfalse && !Trig_LC.IsHit && GameManager.AllStarsCollected))
		{
			MatterReason.text = "Sorry! Time-Out";
		}

		Debug.Log ("LFScore:="+LvlFscore);
		LvlFail_Come ();
	}

	public  void  LvlFail_Come()
	{
		float aBtn = 0; 
		for (int i = 0; i < Btns.Length; i++) {
			// With aBtn equal to i the delay is 1 + (2i+2)/20: 1.1 s, 1.2 s, 1.3 s.
			iTween.ScaleTo (Btns [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 1+(i+((2.0f) + aBtn))/20, "easetype", iTween.EaseType.spring));
			aBtn++;
		}

		for (int i = 0; i < Panel_Tit.Length; i++) {
			// Titles follow the buttons: with 2 buttons aBtn starts at 2, so title 0 waits 1 +
			// 2/15 ≈ 1.13 s and title 1 waits 1 + 4/15 ≈ 1.27 s.
			iTween.ScaleTo (Panel_Tit [i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 1+(i+(aBtn))/15, "easetype", iTween.EaseType.easeInSine));
			aBtn++;
		}

	}

}
