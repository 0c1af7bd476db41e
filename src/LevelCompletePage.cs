/*
 * Fills the level-complete panel with the scores from GameManager and the saved coin count, then
 * pops its titles and buttons in with staggered spring tweens. Start sets Instance, through which
 * the coin line can be refreshed or the page hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePage : MonoBehaviour {
	public static LevelCompletePage Instance;
	public  Text LevelScore_V;
	public  Text BonusScore_V;
	public  Text TotalScore_V;
	public Text Cash_Avail;
	public Text Added_Cash;
	public GameObject[] Btns;
	public GameObject[] Panel_Tit;
	public GameObject[] Score_value;

	// Use this for initialization
	void Start () {
		Instance = this;
		// The level score is written only when the level was not failed; otherwise the text keeps
		// what it had.
		if (!StaticVariables.sv_levelFailed)
		{
			LevelScore_V.text =string.Empty+ GameManager.LEVELSCORE.ToString();
		}

		BonusScore_V.text = string.Empty + GameManager.BONUSSCORE.ToString ();
		TotalScore_V.text =string.Empty+  GameManager.TOTALSCORE.ToString ();
		Cash_Avail.text = string.Empty + PlayerPrefs.GetInt ("CoinsHave").ToString ();
		Added_Cash.text = string.Empty + GameManager.Instance.MyReward;
		print ("AddedMoney" + GameManager.Instance.MyReward);

		LvlComp_Come ();



	}

	public  void  LvlComp_Come()
	{
		// aPanel counts every entry handled so far and pushes each later entry's delay further
		// back.
		float aPanel = 0; 
		for (int i = 0; i < Panel_Tit.Length; i++) {
			// ScaleFrom grows each title from zero to its set scale; with aPanel equal to i the
			// delay is (2i+2)/50, so 0.04 s, then 0.08 s and so on.
			iTween.ScaleFrom (Panel_Tit [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay",(i+ ((2.0f) + aPanel))/50, "easetype", iTween.EaseType.spring));
			aPanel++;
		}

		for (int i = 0; i < Score_value.Length; i++) {
			// Score entries are not animated here; each only adds one step to the button delays.
			aPanel++;
		}

		for (int i = 0; i < Btns.Length; i++) {
			// With 2 titles and 3 scores, aPanel starts at 5, so button 0 waits (0+2+5)/30 ≈ 0.23
			// s and button 1 waits (1+2+6)/30 = 0.3 s.
			iTween.ScaleFrom (Btns [i].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay",(i+((2.0f) + aPanel))/30, "easetype", iTween.EaseType.spring));
			aPanel++;
		}

	}
	public void ShowCoins_update()
	{
		// Re-reads the saved coins so the line matches the stored balance after it changes.
		Cash_Avail.text = string.Empty + PlayerPrefs.GetInt ("CoinsHave").ToString ();

	}
	public   void HideLevelComplete()
	{
		this.gameObject.SetActive (false);

	}


}
