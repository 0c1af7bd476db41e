/*
 * Runs one level of the ship game. Awake spawns the selected level and ship, hides the
 * end-of-level UI and records PresentLevel; Start sets the star goal, zeroes the stored collected
 * count and starts the music. Static flags, scores and StaticVariables.sv_levelComplete and
 * sv_levelFailed are shared with other scripts. CheckLevelComplete counts stars, LevelWin adds
 * score and coins and unlocks the next level, and LevelFail switches to fail music and the
 * orbiting camera. ResetShip puts the ship back at its spawn pose and resumes play, and scene
 * changes go through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so a later GameManager would replace it.
	/// </summary>
	public static GameManager Instance = null;

	/// <summary>
	/// Level templates indexed by level number minus one; all of them are deactivated and only the
	/// selected one is cloned.
	/// </summary>
	public GameObject[] Levels;                            
	public GameObject my_playerShip;
	public GameObject[] prefab_Ship;

	public static int TOTALSCORE;
	public static int BONUSSCORE;
	public static int LEVELSCORE;

    public static int PickUpPoints;
    public static int PickUpPointsCount = 0;

    public GameObject LevelFail_UI;
    public GameObject LevelComplete_UI;
    public GameObject Pause_UI;
    public GameObject Controls_UI;
    public GameObject TaskDisplay_UI;
    public GameObject[] mySteer_Slider;

    AudioSource Play_BGS;
    AudioSource LF_BGS;
    AudioSource LC_BGS;
    public static bool Is_GameStart = false;

    public GameObject SharePopUp;
    public GameObject Ratepopup;
    public Text ShareText;
    public Text TargetText;
    public Text ratetext;
    public GameObject WatchVideoPage;
    public GameObject FBSharePopup;
    public GameObject Cam;
    public GameObject[] AtBallEffect;
    GameObject NewLevel;

    public int MyReward = 0;
    /// <summary>
    /// Static, so the count survives scene reloads such as RestartLevel; it goes back to 0 on the
    /// third fail page.
    /// </summary>
    static int LevelFailCount = 0;
    public bool WatchedVideo = false;
    public static GameObject AI_Ship = null;

    public static bool Is_DriveStart = false;
    public static int PresentLevel;
    void Awake()
	{
		Instance = this;
		// Time.timeScale persists across scene loads, so a frozen or paused previous scene must
		// not carry over.
		Time.timeScale = 1;

        PickUpPointsCount = 0;

        // The level and ship are created in Awake so that they exist before any Start runs.
        LevelsEnable();
		ShipSelectedCall();

        SharePopUp.SetActive(false);
        LevelFail_UI.SetActive(false);
        LevelComplete_UI.SetActive(false);
        WatchVideoPage.SetActive(false);
        Pause_UI.SetActive(false);
        Controls_UI.SetActive(true);
        TaskDisplay_UI.SetActive(true);

        StaticVariables.sv_levelFailed = false;
        StaticVariables.sv_levelComplete = false;
        // Must be set before Start, because SetRingsAsGoal switches on PresentLevel.
        PresentLevel = StaticVariables.my_levelSelected;
        Debug.Log("curnt lvl=" + PresentLevel);
        for (int i = 0; i < AtBallEffect.Length; i++)
        {
            AtBallEffect[i].SetActive(false);
        }
    }

	void Start()
	{
        Is_GameStart = false;
        AllStarsCollected = false;
        SetRingsAsGoal();
        // The collected count lives in PlayerPrefs, so it is zeroed at each level start; otherwise
        // stars from an earlier attempt would count.
        PlayerPrefs.SetInt("CollectedRings", 0);
        For_Sounds();

        if ((bool)AdsManager.Instance)
        {
            AdsManager.Instance.SetStatus(ReachedPage.InGame, PresentLevel);
        }

        TargetText.text = string.Empty + PlayerPrefs.GetInt("CollectedRings") + "/" + targetRing;

        // Slides the task panel in local space to y -480 after 2 s, then back to -350 after 7 s,
        // each move taking 1 s.
        iTween.MoveTo(TaskDisplay_UI, iTween.Hash("y", -480, "time", 1, "delay", 2f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(TaskDisplay_UI, iTween.Hash("y", -350, "time", 1, "delay", 7f, "islocal", true, "easeType", iTween.EaseType.linear));
    }

    void For_Sounds()
    {
        // Needs scene objects named Play_BGS, LF_BGS and LC_BGS with AudioSources; GameObject.Find
        // returns null otherwise and the call throws.
        Play_BGS = GameObject.Find("Play_BGS").GetComponent<AudioSource>();
        LF_BGS = GameObject.Find("LF_BGS").GetComponent<AudioSource>();
        LC_BGS = GameObject.Find("LC_BGS").GetComponent<AudioSource>();
        Play_BGS.Play();
        LF_BGS.Stop();
        LC_BGS.Stop();


        // Fades the gameplay music up to 0.75 volume over 3 seconds.
        iTween.AudioTo(Play_BGS.gameObject, iTween.Hash("audiosource", Play_BGS, "volume", 0.75f, "time", 3f));
    }

    /// <summary>
    /// Writes TOTALSCORE, then reads it back through GetSavedScore, which also refreshes the static
    /// value.
    /// </summary>
    public static void SaveScore()
	{
		PlayerPrefs.SetInt("SHIPSIMULATOR", TOTALSCORE);
		GetSavedScore();
	}

	/// <summary>
	/// When the key is missing, the stored score is set to 0 so that later reads find a value.
	/// </summary>
	public static int GetSavedScore()
	{
		if (PlayerPrefs.HasKey("SHIPSIMULATOR"))
		{
			TOTALSCORE = PlayerPrefs.GetInt("SHIPSIMULATOR");

		}
		else
		{
			TOTALSCORE = 0;
			PlayerPrefs.SetInt("SHIPSIMULATOR", TOTALSCORE);
		}

		return TOTALSCORE;
	}

	/// <summary>
	/// my_shipSelected is 1-based, so a value of 2 spawns prefab_Ship[1]. Out-of-range values spawn
	/// nothing and leave my_playerShip as it was. The spawn pose is copied to watchvideo for
	/// ResetShip.
	/// </summary>
	public void ShipSelectedCall()
	{
		for (int i = 0; i < prefab_Ship.Length; i++)
		{
			if (StaticVariables.my_shipSelected == i + 1)
			{
				my_playerShip = Instantiate(prefab_Ship[i], new Vector3(631.5f, 123.4f, 151.6f), Quaternion.identity) as GameObject;
                watchvideo.Ship = my_playerShip;
                watchvideo.ShipPosi = new Vector3(631.5f, 123.4f, 151.6f);
                watchvideo.ShipRot = Quaternion.identity;
			}
		}

	}

    public void  AsksharePopUp()
    {
        FBSharePopup.SetActive(true);
    }
    public void HideFbShare()
    {
        FBSharePopup.SetActive(false);
    }

    /// <summary>
    /// my_levelSelected is 1-based; the template stays inactive and only its clone is activated.
    /// </summary>
    public void LevelsEnable()
	{
		for (int i = 0; i < Levels.Length; i++)
		{
			Levels[i].SetActive(false);
			if (StaticVariables.my_levelSelected == i + 1)
			{
				NewLevel = Instantiate(Levels[i]);
                NewLevel.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Acts only when sv_levelComplete is already true and no fail is recorded. It clears
	/// sv_levelComplete, so a second call does nothing.
	/// </summary>
	public void LevelWin()
	{
        Is_GameStart = false;
        ShipController.shallowWater = true;
        if (StaticVariables.sv_levelComplete == true && StaticVariables.sv_levelFailed == false)
		{
			StaticVariables.sv_levelComplete = false;

			print("LevelCompleted.........");

            Controls_UI.SetActive(false);
            TaskDisplay_UI.SetActive(false);
            LEVELSCORE = 1000;
			BONUSSCORE = 500;
			// Reads the stored total, falling back to the current static when the key is unset,
			// then adds 1000 + 500: a saved 2000 becomes 3500.
			TOTALSCORE = PlayerPrefs.GetInt("SHIPSIMULATOR", TOTALSCORE);
			TOTALSCORE = LEVELSCORE + BONUSSCORE + TOTALSCORE;
			SaveScore();

            MyReward = 1000;
            PlayerPrefs.SetInt("CoinsHave",PlayerPrefs.GetInt("CoinsHave") + MyReward);          
            LevelComplete_UI.SetActive(true);
            LevelFailCount = 0;


            // Unlocks the next level only when the passed level is at or beyond the highest
            // unlocked one, capped at 20. Passing level 5 with 5 unlocked stores 6; replaying
            // level 3 changes nothing.
            var my_passedlvl = StaticVariables.my_levelSelected;
            var avail_lvl = PlayerPrefs.GetInt(StaticVariables.prefs_Lvls);

            if (my_passedlvl >= avail_lvl)
            {
                if (avail_lvl < 20)
                {
                    int i = avail_lvl + 1;
                    PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, i);
                }
            }
            Play_BGS.Stop();
            LC_BGS.Play();
            iTween.AudioTo(LC_BGS.gameObject, iTween.Hash("audiosource", LC_BGS, "volume", 0.75f, "time", 3f));

            if ((bool)AdsManager.Instance)
            {
                AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
                AdsManager.Instance.ShowRateDialog(PresentLevel);
                AdsManager.Instance.ShowShareDialog(PresentLevel);
            }
            if ((bool)PlayGameServicesHandler.Instance)
            {
                PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(long.Parse(TOTALSCORE.ToString()));
            }
            // Time stops 5 seconds after completion; Invoke uses scaled time, so it fires while
            // the time scale is still 1.
            Invoke("makeZero",5f);
        }
	}

    public void makeZero()
    {
        Time.timeScale = 0;
    }
    public void CheckShare(int Delay)
    {
    }
    void CallRateAfterDelayShare()
    {
        Invoke("SharePopUpPAge", 0.2f);
    }


    void SharePopUpPAge()
    {
        SharePopUp.SetActive(true);

    }

    public void ShareClick()
    {
        BtnAct_AdsRelated.myScript.Call_FbShare();
        RemoveShare();
    }
    public void RemoveShare()
    {
        SharePopUp.SetActive(false);

    }

    public void ShareCoins()
    {
        Invoke("AddCash", 1.0f);

    }
    void AddCash()
    {
        if ((bool)LevelCompletePage.Instance && (bool)LevelCompletePage.Instance.Cash_Avail)
        {
            LevelCompletePage.Instance.Cash_Avail.text = StoreManager.GetCash().ToString();
        }
    }

    public void RemoveRateUs()
    {
        Ratepopup.SetActive(false);
    }

    /// <summary>
    /// The fail is recorded even if the level is complete. The UI, music and camera switch only
    /// when the level is not complete and the fail panel is not already active, while the ad status
    /// is set on every call.
    /// </summary>
    public void LevelFail()
    {
        Is_GameStart = false;
        ShipController.shallowWater = true;
        StaticVariables.sv_levelFailed = true;

        if ((StaticVariables.sv_levelComplete == false) &&
            (StaticVariables.sv_levelFailed == true) && (LevelFail_UI.activeInHierarchy == false))
        {
            Controls_UI.SetActive(false);
            TaskDisplay_UI.SetActive(false);
            Play_BGS.Stop();
            LF_BGS.Play();
            iTween.AudioTo(LF_BGS.gameObject, iTween.Hash("audiosource", LF_BGS, "volume", 0.75f, "time", 3f));

            WatchVideoPage.SetActive(true);
            CraneCameraControl.obj.islevelFial = true;

        }
        if ((bool)AdsManager.Instance)
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay);
        }
    }
    /// <summary>
    /// Counts each showing of the fail page, resetting the count after the third.
    /// </summary>
    public void ShowLevelFailPage()
    {
        if ((bool)Helppage.Instance)
        {
            Helppage.Instance.CloseHelpPage();
        }
        ++LevelFailCount;
        LevelFail_UI.SetActive(true);
        if (LevelFailCount == 3)
        {
            LevelFailCount = 0;

        }
    }

    /// <summary>
    /// Resumes play after a fail: it clears the outcome flags, restores time and puts the spawned
    /// ship back at its stored pose. It re-enables or adds the ShipController and sets the gear
    /// slider to 2, which GearSystem maps to zero throttle.
    /// </summary>
    public void ResetShip()
    {
       Is_GameStart = true;
       ShipController.shallowWater = false;
        StaticVariables.sv_levelFailed = false;
        Time.timeScale = 1;
        StaticVariables.sv_levelComplete = false;
        Is_DriveStart = true;
        Controls_UI.SetActive(true);
       TaskDisplay_UI.SetActive(true);
        WatchVideoPage.SetActive(false);

        CraneCameraControl.obj.islevelFial = false;
        Trig_LC.IsHit = false;
        my_playerShip = null;


        my_playerShip = watchvideo.Ship;
        my_playerShip.transform.position = watchvideo.ShipPosi;
        my_playerShip.transform.rotation = watchvideo.ShipRot;


        GearSystem.Instance.gearSlider.value = 2f;
      
        MyCarGui_Come();
        if ((bool)my_playerShip.GetComponent<ShipController>())
        {
            my_playerShip.GetComponent<ShipController>().enabled = true;
        }
        else
        {
            my_playerShip.AddComponent<ShipController>();
        }

        Debug.Log("AI_Ship:=" + AI_Ship);
        if (AI_Ship != null &&( bool)AI_Ship.GetComponent<Rigidbody>())
        {
            AI_Ship.GetComponent<Rigidbody>().isKinematic = false;
        }

        // Only an expired timer (0 minutes and at most 1 second left) gets guiTime set back to 30.
        if (TimeManager.Instance.displayMinutes <= 0 && TimeManager.Instance.displaySeconds <= 1)
        {
            TimeManager.timerfalse = false;
            TimeManager.guiTime = 30;
        }

        Play_BGS.Play();
        LF_BGS.Stop();
        iTween.AudioTo(Play_BGS.gameObject, iTween.Hash("audiosource", Play_BGS, "volume", 0.75f, "time", 3f));

        // The camera object is turned off, then on again 0.1 s later through Setcamagain, so its
        // OnDisable and OnEnable run again.
        Cam.SetActive(false);


        Invoke("Setcamagain", 0.1f);
    }
    void Setcamagain()
    {
        Cam.SetActive(true);
    }


    /// <summary>
    /// View value 2 shows the pilot; every other view hides it.
    /// </summary>
    public void CheckDriver()
    {
        if (CameraFollow.camviewvalue == 2)
        {
            CharsDisplay.Instance.PilotPresence();
        }
        else
        {
            CharsDisplay.Instance.PilotAbsent();
        }

    }

    /// <summary>
    /// Each scene change restores the time scale first and names the destination in
    /// StaticVariables.sv_LoadScene before loading Loading.
    /// </summary>
    public void GoToMenu()
    {
        Time.timeScale = 1;
        StaticVariables.sv_goToMenu = true;
        StaticVariables.sv_LoadScene = "MenuScene";
        Application.LoadLevel("Loading");
    }

    public void RestartLevel()
    {
        Time.timeScale = 1;
        StaticVariables.sv_LoadScene = "AllLevels";
        Application.LoadLevel("Loading");
    }

    public void NextLevel()
    {
        Time.timeScale = 1;
        StaticVariables.sv_goToLvl = true;
        StaticVariables.sv_LoadScene = "MenuScene";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Pausing relies on a time scale of 0, which also holds back scaled-time Invoke calls.
    /// </summary>
    public void PauseCome()
    {
        Controls_UI.SetActive(false);
        Pause_UI.SetActive(true);
        Time.timeScale = 0;



    }
    /// <summary>
    /// Resuming sets Is_GameStart, even though PauseCome does not clear it.
    /// </summary>
    public void PauseGo()
    {
        Controls_UI.SetActive(true);
        Pause_UI.SetActive(false);
        Time.timeScale = 1;
        Is_GameStart = true;
    }

    /// <summary>
    /// Restarts the level timer, marks play as started and shows every steering control.
    /// </summary>
    public void MyCarGui_Come()
    {
        TimeManager.Instance.ResetTimer();
        Is_GameStart = true;
        Is_DriveStart = true;

        for (int i = 0; i < mySteer_Slider.Length; i++)
        {
            mySteer_Slider[i].SetActive(true);
        }



    }

    public void MyCarGui_Go()
    {
        for (int i = 0; i < mySteer_Slider.Length; i++)
        {
            mySteer_Slider[i].SetActive(false);
        }
    }


    public static int targetRing;
    public static bool AllStarsCollected;
    /// <summary>
    /// Sets the star goal per level, with any level outside 1 to 20 needing 5. PickUpPoints is 1 in
    /// every case.
    /// </summary>
    public void SetRingsAsGoal()
    {
        switch (PresentLevel)
        {
            case 1:
                targetRing = 2;
                PickUpPoints = 1;

                break;
            case 2:
                targetRing = 4;
                PickUpPoints = 1;
                break;
            case 3:
                targetRing = 5;
                PickUpPoints = 1;
                break;
            case 4:
                targetRing = 8;
                PickUpPoints = 1;
                break;
            case 5:
                targetRing = 10;
                PickUpPoints = 1;
                break;
 
            case 6:
                targetRing = 12;
                PickUpPoints = 1;
                break;
            case 7:
                targetRing = 12;
                PickUpPoints = 1;
                break;
            case 8:
                targetRing = 12;
                PickUpPoints = 1;
                break;
            case 9:
                targetRing = 15;
                PickUpPoints = 1;
                break;
            case 10:
                targetRing = 15;
                PickUpPoints = 1;
                break;
            case 11:
                targetRing = 19;
                PickUpPoints = 1;
                break;
            case 12:
                targetRing = 20;
                PickUpPoints = 1;
                break;
            case 13:
                targetRing = 21;
                PickUpPoints = 1;
                break;
            case 14:
                targetRing = 22;
                PickUpPoints = 1;
                break;
            case 15:
                targetRing = 23;
                PickUpPoints = 1;
                break;
            case 16:
                targetRing = 24;
                PickUpPoints = 1;
                break;
            case 17:
                targetRing = 25;
                PickUpPoints = 1;
                break;
            case 18:
                targetRing = 26;
                PickUpPoints = 1;
                break;
            case 19:
                targetRing = 27;
                PickUpPoints = 1;
                break;
            case 20:
                targetRing = 28;
                PickUpPoints = 1;
                break;
            default:
                targetRing = 5;
                PickUpPoints = 1;
                break;



            

        }
        // TaskTest must be assigned, because this runs from Start.
        TaskTest.text = "TASK:Collect " + targetRing + " Stars";
        Debug.Log("TASK:Collect " + targetRing);
    }
    /// <summary>
    /// Adds one star per call and sets AllStarsCollected once the count reaches targetRing; the
    /// flag stays set on later calls. On level 2, the fourth call shows 4/4 and sets it.
    /// </summary>
    public void CheckLevelComplete()
    {
       PlayerPrefs.SetInt("CollectedRings", PlayerPrefs.GetInt("CollectedRings") + 1);
       TargetText.text = string.Empty + PlayerPrefs.GetInt("CollectedRings") + "/" + targetRing;
        if (PlayerPrefs.GetInt("CollectedRings") >= targetRing)
        {
           
            AllStarsCollected = true;
        }
    }

    public void lvlstartvideo()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
    }

    public Text TaskTest;
    /// <summary>
    /// Writes level 1 and ship 1 into the shared state; spawning follows these values only if this
    /// runs before Awake reads them.
    /// </summary>
    public void TestLevelFunction()
    {
        StaticVariables.my_levelSelected = 1;
        StaticVariables.my_shipSelected = 1;
        PresentLevel = 1;
    }
}
