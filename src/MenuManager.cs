/*
 * Drives the main menu scene: it shows and hides the menu, level-select, settings, store,
 * daily-bonus and free-coins panels, tweens their buttons in with iTween and fades one shared
 * background image. Awake stores the static Instance and hides every panel. Start then opens one
 * panel, chosen from the StaticVariables route flags that were set before the scene loaded. If no
 * flag is set, it plays the pre-menu music, opens the menu and schedules the daily-bonus check.
 * The opening methods hide the other panels and dim the background after a delay, the closing ones
 * hide their panel and restore full alpha, and coin labels always re-read the "CoinsHave"
 * preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach the live menu; each new MenuManager overwrites it.
	/// </summary>
	public static MenuManager Instance;
  	public static string videomode;

	public Text totalscoretext;

	public GameObject Menu_Setup;
	public GameObject LvlSel_Setup;
	public GameObject Sett_Setup;
	public GameObject Store_Setup;
	public GameObject DailyBonusPage;
	public GameObject FreeCoinsPage;

	/// <summary>
	/// Menuu_Come indexes entries 0 to 5, so the inspector array needs at least six.
	/// </summary>
	public GameObject[] Menuu_Btns;
	/// <summary>
	/// Indices 1 to 3 are tweened by SelectLVLVisible and CheckLocksLevels.
	/// </summary>
	public GameObject[] LevelSel_Btns;
	public GameObject[] Levels_Icons;
	/// <summary>
	/// Settings_Come uses indices 0 and 2 through 7, so at least eight entries are needed.
	/// </summary>
	public GameObject[] Sett_Btns;
	public GameObject[] Store_Btns;

	public Image menu_Bg;

	/// <summary>
	/// Awake clears it; it is set again by the level-select route in Start and by LvlSel_Go.
	/// </summary>
	public static bool Is_LS_page=false;
	
	public static bool Is_Sett_page=false;


	/// <summary>
	/// Index 0 starts cleared and the rest set; ShowDailyPage zeroes the first DailyBonusIndex
	/// entries, at most all 16.
	/// </summary>
	private int[] day = {0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};

	private AudioSource PreMenu_BGS;
	private AudioSource Menu_BGS;
	

	public Text[] Text_InApBtn;

	/// <summary>
	/// Menuu_Go and Settings_Go run here only for their side effects. All panels are then
	/// deactivated so that Start alone decides which one shows.
	/// </summary>
	void Awake()
	{
		print ("awake");
		Instance = this;
		Menuu_Go ();
		Settings_Go ();
		Is_LS_page = false;
		Menu_Setup.SetActive (false);
		LvlSel_Setup.SetActive (false);
		Sett_Setup.SetActive (false);
		Store_Setup.SetActive (false);
		DailyBonusPage.SetActive (false);
		FreeCoinsPage.SetActive (false);
		// A 0.01 s cross-fade to alpha 1 makes the background opaque almost at once, before
		// Start's delayed FadingFun dims it.
		menu_Bg.GetComponent<Image>().CrossFadeAlpha (1f, 0.01f, true);

	}

	/// <summary>
	/// Restores full background alpha over 0.5 s; Menuu_Go, Settings_Go, Store_Go, FreeCoinsPage_Go
	/// and LvlSel_Go call it.
	/// </summary>
	void FadingOut_Menu_Bg()
	{
		menu_Bg.GetComponent<Image> ().CrossFadeAlpha (1f, 0.5f, true);
	}
	/// <summary>
	/// Dims the background to 0.3 alpha over 0.7 s. Openers Invoke it 0.6 s late, so it starts
	/// after the 0.5 s fade back to full that Menuu_Go begins has ended.
	/// </summary>
	void FadingFun()
	{
		menu_Bg.GetComponent<Image>().CrossFadeAlpha (0.3f, 0.7f, true);
	}
	
	/// <summary>
	/// Holds each store button's local scale as captured in Start. Store_Come resets every button
	/// to it before ScaleFrom, so each opening grows from zero to that size even if an earlier
	/// tween stopped midway.
	/// </summary>
	public Vector3[] Store_Posi;

	// Use this for initialization
	void Start ()
	{
		Invoke ("FadingFun", 0.2f);
		totalscoretext.text = PlayerPrefs.GetInt ("CoinsHave").ToString ();
		// Must be filled before any Store_Come call, including the store route a few lines below,
		// because Store_Come reads it by index.
		Store_Posi = new Vector3[Store_Btns.Length];
		for (int i=0; i<Store_Btns.Length; i++) {
			Store_Posi [i] = Store_Btns [i].transform.localScale;
		}


		// Only one route flag is acted on, in this order. The flag that was used is reset, so a
		// later load of this scene does not repeat the route.
		if (StaticVariables.sv_goToLvl)  
		{
			Is_LS_page = true;
			print("LevelSelection Only........");
			LvlSel_Come ();
			StaticVariables.sv_goToLvl = false;
		} else if (StaticVariables.sv_goToStore) {
			Store_Come ();
			StaticVariables.sv_goToStore=false;
		} else if (StaticVariables.sv_goToMenu) {
			Menuu_Come();
			StaticVariables.sv_goToMenu = false;
		} else
		{
			For_Sounds();
			Menuu_Come(); 
			// A zero-delay Invoke defers ShowDailyBonus to a later frame; it then waits another 3
			// s before checking the bonus.
			Invoke ("ShowDailyBonus", 0f);
		}
		
		PlyrPrfs_Origin ();
		// The ads status and the in-app labels are set only when AdsManager exists; the loop below
		// needs at least as many product ids as Text_InApBtn entries.
		if (AdsManager.Instance) {
			AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
		}
		for (int i = 0; AdsManager.Instance && i < Text_InApBtn.Length; i++) {
			// A product with no saved string shows "BUY".
			Text_InApBtn[i].text=PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "BUY");
		}

		CheckLocksLevels ();

		// Both branches log the same entry; the key only changes the label. For a non-negative
		// CurrentDay the modulo keeps the index in range, e.g. day 20 reads index 4.
		if (!PlayerPrefs.HasKey (StaticVariables.DailyBonusData)) {
			Debug.Log("DayTemp False:=" + day[DailyBonus.CurrentDay % day.Length]);
		} else {
			Debug.Log("DayTemp True:=" + day[DailyBonus.CurrentDay % day.Length]);
		}

		if (!PlayerPrefs.HasKey (StaticVariables.DailyBonusIndex)) {
			// Seeds the index so the first ShowDailyPage raises it from 0 to 1.
			PlayerPrefs.SetInt(StaticVariables.DailyBonusIndex, 0);
		}
		if (!PlayerPrefs.HasKey ("newusera")) {
			PlayerPrefs.SetString("newusera", "true");
		}
		// Sound is forced on at every start, so an "Off" saved by SwitchSound does not carry over
		// to later loads of this scene.
		PlayerPrefs.SetString ("Sound", "On");
		AudioListener.volume = 1;
    }

	/// <summary>
	/// Refreshes the label from CoinsHave, showing 0 when the key is absent.
	/// </summary>
	public void adddcoins()
	{
		print ("Cash Adding here...............");

		totalscoretext.text = string.Empty + PlayerPrefs.GetInt ("CoinsHave").ToString();
	}

	/// <summary>
	/// The label shows the next available action: "Sign Out" after a successful sign-in, "Sign In"
	/// otherwise.
	/// </summary>
	void PlayGamesSignInHandler(bool isSuccess)
	{
		if (isSuccess)
		{
			playGamesSignInText.text = "Sign Out";
		}
		else
		{
			playGamesSignInText.text = "Sign In";
		}
	}

	public void LiveCoins_Score ()
	{
		totalscoretext.text = string.Empty + PlayerPrefs.GetInt ("CoinsHave").ToString ();	
		Debug.Log ("update coins" + PlayerPrefs.GetInt ("CoinsHave"));
	}

	#region Menu Btns
	/// <summary>
	/// After 0.3 s, buttons 0, 1 and 3 tween to a local y near -320 and button 4 to x 600. MoveFrom
	/// and ScaleFrom make buttons 2 and 5 slide in from x 1000 to their scene positions, and button
	/// 5 also grows from zero.
	/// </summary>
	public void Menuu_Come()
	{
		totalscoretext.text = string.Empty + PlayerPrefs.GetInt ("CoinsHave").ToString ();
		Invoke ("FadingFun", 0.6f);
		Menu_Setup.SetActive (true);
		iTween.MoveTo (Menuu_Btns [3].gameObject, iTween.Hash ("Y", -312f,
															  "time", 0.50f,
															  "delay",0.3f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
		iTween.MoveTo (Menuu_Btns [1].gameObject, iTween.Hash ("y", -320,
		                                                      "time", 0.5f,
		                                                      "delay",0.3f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
		iTween.MoveTo (Menuu_Btns [0].gameObject, iTween.Hash ("y", -320,
		                                                      "time", 0.5f,
		                                                      "delay",0.3f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
		iTween.MoveTo (Menuu_Btns [4].gameObject, iTween.Hash ("x", 600,
		                                                      "time", 0.5f,
		                                                      "delay",0.3f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
		iTween.MoveFrom (Menuu_Btns [2].gameObject, iTween.Hash ("x", 1000,
		                                                      "time", 0.5f,
		                                                      "delay",0.5f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
		iTween.MoveFrom (Menuu_Btns [5].gameObject, iTween.Hash ("x", 1000,
		                                                      "time", 0.5f,
		                                                      "delay",0.2f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleFrom (Menuu_Btns [5].gameObject, iTween.Hash ("x", 0f,
		                                                        "y", 0f,
		                                                       "time", 0.5f,
		                                                       "delay",0.2f,
		                                                       "islocal", true,
		                                                       "easeType", iTween.EaseType.easeInSine));
	}

	/// <summary>
	/// Moves button 3 to local y -800, hides the menu panel and restores the background. Awake and
	/// every panel opener call it, so it also runs when the panel is already hidden.
	/// </summary>
	public void Menuu_Go()
	{
		iTween.MoveTo (Menuu_Btns [3].gameObject, iTween.Hash ("Y", -800f,
		                                                      "time", 0.50f,
		                                                      "delay",0f,
		                                                      "islocal", true,
		                                                      "easeType", iTween.EaseType.easeInSine));
					 Menu_Setup.SetActive (false);
					FadingOut_Menu_Bg ();
	}
	#endregion
	#region Settings
	/// <summary>
	/// Buttons 2 to 5 rise from local y -500 with delays from 0.5 to 1.2 s, so they arrive one
	/// after another. Button 0 drops from y 800, and buttons 6 and 7 grow from zero at 1.5 s.
	/// </summary>
	public void Settings_Come()
	{
		Store_Setup.SetActive (false);
		LvlSel_Setup.SetActive (false);
		Menuu_Go ();
		Invoke ("FadingFun", 0.6f);
		Sett_Setup.SetActive (true);
		iTween.MoveFrom (Sett_Btns [2].gameObject, iTween.Hash ("Y", -500f,
		                                                        "time", 0.5f,
		                                                        "delay",0.5,
		                                                        "islocal", true,
		                                                        "easeType", iTween.EaseType.easeInSine));
		iTween.MoveFrom (Sett_Btns [3].gameObject, iTween.Hash ("y", -500,
		                                                        "time", 0.5f,
		                                                        "delay",0.7f,
		                                                        "islocal", true,
		                                                        "easeType", iTween.EaseType.easeInSine));
		iTween.MoveFrom (Sett_Btns [4].gameObject, iTween.Hash ("y", -500,
		                                                        "time", 0.5f,
		                                                        "delay",1f,
		                                                        "islocal", true,
		                                                        "easeType", iTween.EaseType.easeInSine));
		iTween.MoveFrom (Sett_Btns [5].gameObject, iTween.Hash ("Y", -500,
		                                                        "time", 0.5f,
		                                                        "delay",1.2f,
		                                                        "islocal", true,
		                                                        "easeType", iTween.EaseType.easeInSine));
		iTween.MoveFrom (Sett_Btns [0].gameObject, iTween.Hash ("y", 800,
		                                                        "time", 0.75f,
		                                                        "delay",0.3f,
		                                                        "islocal", true,
		                                                        "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleFrom (Sett_Btns [6].gameObject, iTween.Hash ("X", 0,
		                                                         "y", 0,
		                                                        "time", 0.50f,
		                                                        "delay",1.5f,
		                                                        "islocal", true,
		                                                        "easeType", iTween.EaseType.easeInSine));

		// Button 7's pop-in starts only if it is already active. Its visibility is set from the
		// promo flag afterwards, so that setting shapes the animation on the next opening.
		if (Sett_Btns [7].activeInHierarchy) {
			iTween.ScaleFrom (Sett_Btns [7].gameObject, iTween.Hash ("X", 0,
			                                                        "y", 0,
			                                                        "time", 0.50f,
			                                                        "delay",1.5f,
			                                                        "islocal", true,
			                                                        "easeType", iTween.EaseType.easeInSine));
		}

		if (AdsManager.Instance) {
			Sett_Btns[7].gameObject.SetActive( AdsManager.Instance.isPromoEnabled);
		}
	}
	
	public void Settings_Go()
	{
		
		Sett_Setup.SetActive (false);
		FadingOut_Menu_Bg ();
	}
	#endregion
	#region Store
	/// <summary>
	/// Hides settings, level-select and menu. StoreContent moves back to its local origin over 1 s
	/// after a 1 s delay, resetting the list position.
	/// </summary>
	public void Store_Come()
	{
		totalscoretext.text = PlayerPrefs.GetInt ("CoinsHave").ToString ();
		Invoke ("FadingFun", 0.6f);
		Store_Setup.SetActive (true);
		Sett_Setup.SetActive (false);
		LvlSel_Setup.SetActive (false);
		iTween.MoveTo (StoreContent, iTween.Hash ("position", Vector3.zero,
		                                               "time", 1,
		                                               "delay",1,
		                                               "easeType", iTween.EaseType.linear,
		                                               "islocal", true));
		Menuu_Go ();
		// Both i and m rise by one per pass, so the delay is 1 + (2i + 2)/20: button 0 starts at
		// 1.1 s, button 1 at 1.2 s and button 2 at 1.3 s.
		float m = 0f;
		for (int i=0; i<Store_Btns.Length; i++)
		{
			Store_Btns[i].transform.localScale=Store_Posi[i];
			iTween.ScaleFrom (Store_Btns[i].gameObject, iTween.Hash ("x", 0f,
			                                                        "y", 0f,
			                                                        "time", 0.5f,
		                                                        "delay",1+((i+(2+m))/20),
		                                                        "easetype",iTween.EaseType.spring));
			m=m+1;
		}
	}
	
	#region Store Close
	/// <summary>
	/// If the store was opened from ship selection, closing loads the "Loading" scene with
	/// "ShipSelect" as its target and clears both route flags. Otherwise it only hides the panel.
	/// </summary>
	public void Store_Go()
	{ 
		FadingOut_Menu_Bg();
		if (ShipSelectionManager.IsFrom_ShipSel) {
			StaticVariables.sv_LoadScene="ShipSelect";
			Application.LoadLevel ("Loading");
			StaticVariables.sv_goToStore = false;
			ShipSelectionManager.IsFrom_ShipSel = false;
		} else {
			Store_Setup.SetActive (false);
		}
	}
	#endregion
	#endregion

	#region Daily Coins

	private void ShowDailyBonus()
	{
		Invoke("ShowDailyPage",3);
	}

	/// <summary>
	/// A positive CheckDailyCoins result opens the page and saves the index plus one. The loop then
	/// zeroes that many leading day entries; for example, a stored 2 becomes 3 and entries 0 to 2
	/// are cleared.
	/// </summary>
	private void ShowDailyPage()
	{
		if(DailyBonusTimer.CheckDailyCoins() > 0)
		{
			DailyBonusPage.SetActive(true);
			int oldIndex = PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex);
			oldIndex++;
			PlayerPrefs.SetInt(StaticVariables.DailyBonusIndex,oldIndex);

			for (int i = 0; i < oldIndex && i < day.Length; i++)
			{
				day[i] = 0;
			}
		}
	}

	#endregion
	#region Free Coins
	/// <summary>
	/// Hides store, settings, level-select and menu first, so only the free-coins page stays
	/// visible.
	/// </summary>
	public void ShowFreeCoinsPage()
	{
		Invoke ("FadingFun", 0.6f);
		Store_Setup.SetActive (false);
		Sett_Setup.SetActive (false);
		LvlSel_Setup.SetActive (false);
		Menuu_Go ();
		FreeCoinsPage.SetActive(true);
	}

	public void FreeCoinsPage_Go()
	{
		FreeCoinsPage.SetActive(false);
		FadingOut_Menu_Bg ();
	}
	#endregion
	/// <summary>
	/// With 20 or more saved levels, button 3 snaps to unit scale at once; below 20 it springs to
	/// scale 1 after a 4 s delay.
	/// </summary>
	public void CheckLocksLevels()
	{
		if (PlayerPrefs.GetInt (StaticVariables.prefs_Lvls)>=20)
		{
			iTween.ScaleTo(LevelSel_Btns[3].gameObject,iTween.Hash("x",1f,
		    		                                     "y",1f,
		                                                 "time",0f,
		                                                 "delay",0,
		                                                 "easetype",iTween.EaseType.spring));
		}
		else
		{
			iTween.ScaleTo(LevelSel_Btns[3].gameObject,iTween.Hash("x",1f,
			                                                       "y",1f,
			                                                       "time",0.5f,
			                                                       "delay",4f,
			                                                       "easetype",iTween.EaseType.spring));
		}
	}
	#region Google Play Services Interface
	
	#region First Time Authentication
	private void FirstTimeAuthentication()
	{
	}
	#endregion

	#endregion

	#region PreSounds
	/// <summary>
	/// Finds both music sources by object name, starts the pre-menu track, stops the menu track and
	/// raises the pre-menu volume to 0.75 over 3 s; only Start's default branch calls it.
	/// </summary>
	void For_Sounds ()
	{
		PreMenu_BGS = GameObject.Find ("PreMenu_BGS").GetComponent<AudioSource>();
		Menu_BGS = GameObject.Find ("Menu_BGS").GetComponent<AudioSource>();
		PreMenu_BGS.Play ();
		Menu_BGS.Stop ();
		iTween.AudioTo (PreMenu_BGS.gameObject, iTween.Hash ("audiosource", PreMenu_BGS ,"volume", 0.75f , "time", 3f));
	}
	#endregion
	#region LevelSelectionbyDrop
	/// <summary>
	/// Shows the panel. Button 1 grows from zero at 0.1 s; buttons 3 and 2 come in from local y
	/// -500 and x -500 at 0.3 s.
	/// </summary>
	void SelectLVLVisible ()
	{
		LvlSel_Setup.SetActive (true);
		iTween.ScaleFrom (LevelSel_Btns [1].gameObject, iTween.Hash ("x", 0f,
		                                                           "y", 0f,
		                                                           "time", 0.50f,
		                                                           "delay",0.1f,
		                                                           "islocal", true));
		iTween.MoveFrom (LevelSel_Btns [3].gameObject, iTween.Hash ("y", -500f,
		                                                           "time", 0.50f,
		                                                           "delay",0.3f,
		                                                           "islocal", true));
		iTween.MoveFrom (LevelSel_Btns[2].gameObject, iTween.Hash ("x", -500f,
		                                                           "time", 0.50f,
		                                                           "delay",0.3f,
		                                                           "islocal", true));
	}
	
	/// <summary>
	/// The panel appears 0.6 s after the call, at the same time as the background dim starts.
	/// </summary>
	public void LvlSel_Come()
	{
		
		Store_Setup.SetActive (false);
		Menuu_Go ();
		Invoke ("FadingFun", 0.6f);
		Invoke ("SelectLVLVisible", 0.6f);


	}
	
	
	/// <summary>
	/// Performs the same steps as LvlSel_Come.
	/// </summary>
	public void LvlSel_Only ()
	{
		Store_Setup.SetActive (false);
		Menuu_Go ();
		Invoke ("FadingFun", 0.6f);
		Invoke ("SelectLVLVisible", 0.6f);

	}
	
	public void LvlSel_Go()
	{ 
		Is_LS_page = true;
		FadingOut_Menu_Bg ();
		LvlSel_Setup.SetActive (false);
	}
	/// <summary>
	/// Hides level-select without restoring background alpha, unlike LvlSel_Go.
	/// </summary>
	void DropWood()
	{
		LvlSel_Setup.SetActive (false);
	}
	#endregion

	
	#region Player Prefs
	public void PlyrPrfs_Origin()
	{
	}
	#endregion
	
	#region OnOffCase
	/// <summary>
	/// Any stored value other than "On", including the empty string from a missing key, counts as
	/// off, so the toggle turns sound on.
	/// </summary>
	public void SwitchSound()
	{
		if( PlayerPrefs.GetString ("Sound") != "On")
		{
			Btn_Sound.sprite=OnOff_Btns[0];
			Debug.Log ("On");
			PlayerPrefs.SetString("Sound", "On");
			AudioListener.volume=1;
		}
		else
		{
			Btn_Sound.sprite=OnOff_Btns[1];
			AudioListener.volume=0;
			PlayerPrefs.SetString("Sound", "Off");
			Debug.Log("Off");
		}
	}
	/// <summary>
	/// Index 0 is shown while sound is on and index 1 while it is off.
	/// </summary>
	public Sprite[] OnOff_Btns;
	public Image Btn_Sound;

	public Text playGamesSignInText;
	/// <summary>
	/// Store_Come tweens it back to its local origin on each opening.
	/// </summary>
	public GameObject StoreContent;
	#endregion
}
