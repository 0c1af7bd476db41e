/*
 * Runs the ship selection screen: it steps through ships, shows each one's lock state and unlocks
 * ships by cash, counted video views or a one-time connect reward. Unlock state is the PlayerPrefs
 * string under Totalshipsunlocked, one character per ship, with '1' meaning unlocked. Checkship
 * reads it for the current ship to set the Play button and lock text, and Unlockshipnow writes it.
 * Checkpurchase takes an empty lock text to mean unlocked, so Checkship must have run for the
 * current ship first. NextTruck and PrevTruck step the two 1-based counters mi_truckNumber and
 * Unlockshipnumber together.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipSelectionManager : MonoBehaviour
{
    public static ShipSelectionManager Instance;
    /// <summary>
    /// Set in Awake and never cleared, unlike Instance, which OnDisable clears.
    /// </summary>
    public static ShipSelectionManager mee;

	public GameObject[] mg_truckArray;
	/// <summary>
	/// Static and 1-based; Start resets it to 1 so a value from an earlier visit is not reused.
	/// </summary>
	public static int mi_truckNumber = 1;
	public Text mtext_locks;
	private GameObject camPos;
	public Text Cash_Avail;
	public Text ShipsName;
	private string[] ShipNames = new string[]{"OASIS", "CARNIVAL LIBERTY", "MV VENTURA", "CARNIVAL VISTA", "CARRIBEAN QUEEN", "REGAL PRINCESS", "INDIAN JEWEL", "MV OCEANA", "ROYAL PRINCESS", "CELEBRITY ECLIPSE"};

	public static bool IsFrom_ShipSel = false;    // for careless checking when we are turning from the ship select@!
	public int unlcokedShips = 1;	// For sending the our progress in truck unlocking!
	/// <summary>
	/// The current ship, 1-based; it indexes the unlock flags, prices and video counters.
	/// </summary>
	public int Unlockshipnumber = 1;
	public bool Is_OnlyOnce;

	AudioSource Move_Sound;
	AudioSource Bg_Sound;
	AudioSource Rain_Sound;

	public GameObject FbShare_PopUp;
	public Image Btn_Next;
	public Image Btn_Prev;
	public Image Btn_Play;
	public GameObject Btn_UnlockShips;
	public Image Btn_FbConnect;
	public Sprite[] Btn_Buy;
	public GameObject Store_Setup;
	public GameObject[] Store_Btns;
	public Text[] Text_InApBtn;
	public Text ShareCost_text;

	

	void Awake()
	{
		mee = this;
	}
	void Start()
	{
		if (!PlayerPrefs.HasKey(StoreManager.UnlockShipdata))
		{
			PlayerPrefs.SetInt(StoreManager.UnlockShipdata, unlcokedShips);
		}
		else
		{
			unlcokedShips = PlayerPrefs.GetInt(StoreManager.UnlockShipdata);
		}
        if (!PlayerPrefs.HasKey(Totalshipsunlocked))
        {
            // On first run only the first ship's flag is '1', so ship 1 alone is playable.
            PlayerPrefs.SetString( Totalshipsunlocked , "1000000000");
        }

        Btn_Prev.enabled = false;
        StaticVariables.sv_truckViewed++;
        mi_truckNumber = 1;
        mg_truckArray[0].SetActive(true);		// For Initial truck...
		Checkbutton();
		mtext_locks.text = string.Empty;
		Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");

		ShipsName.text = ShipNames[0];
        FBInactive();
		Store_Go();
		if (AdsManager.Instance)
		{
			// Labels come from PlayerPrefs keyed by product id, defaulting to BUY; this needs at
			// least as many product ids as labels.
			for (int i = 0; i < Text_InApBtn.Length; i++)
			{
				Text_InApBtn[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "BUY");
			}
		}

		Debug.Log("check::"+PlayerPrefs.GetInt(StoreManager.UnlockShipdata));
		CheckLocksShip();
		Checkship(mi_truckNumber);

		if (Btn_Next != null)
		{
			// Pingpong punch loops keep the arrows pulsing, Prev from 1 s and Next from 2 s.
			iTween.PunchScale(Btn_Next.gameObject, iTween.Hash("x", 1.2, "y", 1, "time", 1.0f, "delay", 2.0f, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
		}
		if (Btn_Prev != null)
		{
			iTween.PunchScale(Btn_Prev.gameObject, iTween.Hash("x", 1.2, "y", 1, "time", 1.0f, "delay", 1.0f, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
		}
	}

    public void CheckLocksShip()
    {
        Checkallshipsnow();
    }

    // Next for Select Diff trucks..........
    public void NextTruck()
    {
        // Unlockshipnumber advances on every call, while mi_truckNumber stops once past the array
        // length. Next is hidden once mi_truckNumber reaches that length.
        Unlockshipnumber += 1;
        Checkship(Unlockshipnumber);

		if (mi_truckNumber <= mg_truckArray.Length)
		{
			mi_truckNumber++;
		}
		print(Unlockshipnumber + " :: Unlockshipnumber");

		if (mi_truckNumber > 1)
		{
			Btn_Prev.enabled = true;
		}
		else{
			Btn_Prev.enabled = false;
		}
		
		Checkbutton();
		Debug.Log("NextNo:=" + mi_truckNumber);

		
		if (mi_truckNumber <= 1)
		{
			Btn_Prev.enabled = false;
			Btn_Next.enabled = true;
		}
		else if (mi_truckNumber >= mg_truckArray.Length)
		{
			Btn_Prev.enabled = true;
			Btn_Next.enabled = false;
		}
		else
		{
			Btn_Prev.enabled = true; 
			Btn_Next.enabled = true;
		}

		// Names and camera take 0-based positions: ship 3 shows ShipNames[2] and passes 2 to
		// At_FirstTruck.
		ShipsName.text = ShipNames[mi_truckNumber - 1];
		CamForTS.Instance.At_FirstTruck(mi_truckNumber - 1);
		Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");
	}

	// Previous for Select Diff trucks..........
	public void PrevTruck()
	{
		Unlockshipnumber -= 1;
		Checkship(Unlockshipnumber);
		print(Unlockshipnumber + " : Unlockshipnumber");

        // Clamped at 1, so going back never drops below the first ship.
        if (mi_truckNumber > 1)
        {
            mi_truckNumber--;
        }
        else if (mi_truckNumber <= 1)
        {
            mi_truckNumber = 1;
        }

		if (mi_truckNumber <= 1)
		{
			Btn_Prev.enabled = false;
		}		

		Debug.Log("pretNo:=" + mi_truckNumber);

		Checkbutton();

		if (mi_truckNumber <= 1)
		{
			Btn_Prev.enabled = false;
			Btn_Next.enabled = true;
		}
		else if (mi_truckNumber >= mg_truckArray.Length)
		{
			Btn_Prev.enabled = true;
			Btn_Next.enabled = false;
		}
		else
		{
			Btn_Prev.enabled = true;
			Btn_Next.enabled = true;
		}

		ShipsName.text = ShipNames[mi_truckNumber - 1];
		CamForTS.Instance.At_FirstTruck(mi_truckNumber - 1);
		Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");
	}




    public void BackToLevelSelection()
    {
        StaticVariables.sv_goToLvl = true;
        StaticVariables.sv_LoadScene = "MenuScene";
        Application.LoadLevel("Loading");
    }
    public void Checkpurchase()
    {
		Debug.Log("mi_truckNumber:=" + Unlockshipnumber + " unlcokedShips:=" + unlcokedShips);
		// Empty lock text means Checkship found the ship unlocked, so the ship is stored as the
		// choice and the Loading scene opens with AllLevels as sv_LoadScene.
		if(mtext_locks.text == string.Empty)
		{
			StaticVariables.my_shipSelected = Unlockshipnumber;
			StaticVariables.sv_LoadScene = "AllLevels";
			Application.LoadLevel("Loading");
		}
		else if (StoreManager.DeductCashAndUpdate(StoreManager.truckPrices[Unlockshipnumber-1]))
		{
			// Call to unlock a ship..........
			Unlockshipnow(Unlockshipnumber);
			Checkbutton();
			Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");
			print("purchase sucess" + PlayerPrefs.GetInt("CoinsHave"));
		}
		else
		{
			// A false result from DeductCashAndUpdate opens the store panel instead of unlocking.
			Debug.Log("Add to Store page here...");
			GoToStore();
		}
    }
    public void CheckFConnect()
    {
        // The first call unlocks the current ship only while fewer than 2 ships are counted, then
        // shows the share popup 1 s later; each later call just re-queues itself 0.5 s on.
        if (!Is_OnlyOnce)
        {
            if (PlayerPrefs.GetInt(StoreManager.UnlockShipdata) < 2)
            {
                Unlockshipnow(Unlockshipnumber);
                Checkbutton();
                Btn_FbConnect.gameObject.SetActive(false);
                Invoke("AsksharePopUp", 1.0f);
            }
            Is_OnlyOnce = true;
        }
        else
        {
            Invoke("CheckFConnect", 0.5f);
        }
    }

	private void Checkbutton()
	{
	}
	public void GoToStore()
	{
		Debug.Log("Add to Store page here...");

		Store_Come();
	}

	public void OnLiveScore()
	{
		Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");
	}

    public void AsksharePopUp()
    {
        FbShare_PopUp.SetActive(true);

        // Stores the current position as the unlocked count that CheckFConnect and checkVideoAvail
        // compare against.
        PlayerPrefs.SetInt(StoreManager.UnlockShipdata, mi_truckNumber);

        Btn_FbConnect.gameObject.transform.localPosition = new Vector3(0, 2000, 0);
        
    }

    public void CheckShareDone()
    {        
        Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");
    }

    public void FBActive()
    {
        FbShare_PopUp.SetActive(true);
    }

    public void FBInactive()
    {
        FbShare_PopUp.SetActive(false);
    }

    public void Store_Come()
    {
        Store_Setup.SetActive(true);
    }
    public void Store_Go()
    {
        Store_Setup.SetActive(false);
    }
    void DropStor()
    {
        Store_Setup.SetActive(false);
    }

    public void RequestAd()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
    }

    public string unlockShip()
    {
        // Counts one view for the current ship, unlocks it once the count meets clicksNeeded and
        // returns the views still needed. On ship 4, clicksNeeded[3] is 6, so the sixth call
        // unlocks it and returns 0.
        int shipToUnlock = Unlockshipnumber-1;

        Debug.Log("shipToUnlock:" + shipToUnlock);
        
        clicked[shipToUnlock]++;
        if (clicked[shipToUnlock] >= clicksNeeded[shipToUnlock])
        {
            Unlockshipnow(Unlockshipnumber);
            Debug.Log("Unlock Ship " + unlcokedShips + " Now");
        }
        Checkbutton();

        videoCountTxt.text = clicksNeeded[shipToUnlock] - clicked[shipToUnlock] + string.Empty;
        return videoCountTxt.text;
    }
    public Image videoBtn;
    public Sprite videoLocked;
    public Sprite videoUnlocked;
    public Text videoCountTxt;
    public static string VEIDEOS_WATCHED = "videoswatched";
    public static string Totalshipsunlocked = "Totalshipsunlocked";

    public void OnEnable()
    {
        if (Instance == null)
            Instance = this;
    }
    public void OnDisable()
    {
        if (Instance != null)
            Instance = null;
    }


    void checkVideoAvail()
    {
        
        Debug.Log("--Current truckNumber " + mi_truckNumber + " unlocked " + PlayerPrefs.GetInt(StoreManager.UnlockShipdata));
        // Hides the video button for any ship no more than one past the saved unlocked count; with
        // a count of 1, that is ships 1 and 2.
        if (Unlockshipnumber <= PlayerPrefs.GetInt(StoreManager.UnlockShipdata) || Unlockshipnumber <= PlayerPrefs.GetInt(StoreManager.UnlockShipdata) + 1)
        {
            videoBtn.gameObject.SetActive(false);
        }

        if (videoBtn.sprite == videoLocked)
        {
            videoCountTxt.text = string.Empty;
        }
        else
        {
            videoCountTxt.text = clicksNeeded[Unlockshipnumber - 1] - clicked[Unlockshipnumber - 1] + string.Empty;
        }
    }

    public void Videoreward()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
        Cash_Avail.text = string.Empty + PlayerPrefs.GetInt("CoinsHave");
    }

    /// <summary>
    /// Views needed per ship index. The nonzero entries sit at indices 1, 3, 5, 7 and 10, matching
    /// ships 2, 4, 6, 8 and 11 in Checkship.
    /// </summary>
    private int[] clicksNeeded = new int[]
    {
        0,3,0,6,0,9,0,12,0,0,15,0,0
    };
    /// <summary>
    /// Static, so view counts survive scene loads while the game runs.
    /// </summary>
    public static int[] clicked = new int[12];

    void Checkship(int number)
    {
        Debug.Log(mi_truckNumber + " minum");
        Btn_FbConnect.gameObject.SetActive(false);
        videoBtn.gameObject.SetActive(false);
        // Ship n reads flag character n - 1; with "1010000000", ships 1 and 3 are unlocked.
        char[] array = PlayerPrefs.GetString(Totalshipsunlocked).ToCharArray();

        if (array[number - 1] == '1')
        {
            Debug.Log("Unlock");
            Btn_Play.gameObject.SetActive(true);
            Btn_Play.sprite = Btn_Buy[0];
            iTween.MoveTo(Btn_Play.gameObject, iTween.Hash("y", -290f, "islocal", true));
            mtext_locks.text = string.Empty;
        }
        else
        {
            // A locked ship gets the buy sprite, a lower Play position and its price as lock text,
            // which sends Checkpurchase to the buy path.
            Btn_Play.gameObject.SetActive(true);
            Btn_Play.sprite = Btn_Buy[1];
            iTween.MoveTo(Btn_Play.gameObject, iTween.Hash("y", -350f, "islocal", true));
            mtext_locks.text = string.Empty + StoreManager.truckPrices[Unlockshipnumber - 1]+" Cash";
            checkVideoAvail();
            // Ship 2 gets no cash price: its lock text is cleared and Play is hidden.
            if (number == 2)
            {
                Btn_Play.gameObject.SetActive(false);
                Btn_FbConnect.gameObject.SetActive(false);
                mtext_locks.text = string.Empty;
            }
		    
			// These video-unlock ships show Play with the play sprite once enough views are
			// counted, and the video button until then. This runs after checkVideoAvail and
			// overrides its choice.
			if (number == 2 || number == 4 || number == 6 || number == 8 || number == 11)
            {
                if (clicked[number - 1] >= clicksNeeded[number - 1])
                {
                    videoBtn.gameObject.SetActive(false);
                    Btn_Play.gameObject.SetActive(true);
                    Btn_Play.sprite = Btn_Buy[0];
                }
                else
                {
                    videoBtn.gameObject.SetActive(true);
                    Btn_Play.gameObject.SetActive(false);
                }
            }

        }
    }

    public void Unlockshipnow(int number)
    {
        char[] array = PlayerPrefs.GetString(Totalshipsunlocked).ToCharArray();
        // Unlocking ship 3 turns "1000000000" into "1010000000", and Checkship then refreshes the
        // buttons.
        array[number - 1] = '1';
        string newarray = new string(array);
        PlayerPrefs.SetString(Totalshipsunlocked, newarray);

        Checkship(number);
    }

    void Checkallshipsnow()
    {
        Btn_UnlockShips.SetActive(true);
        char[] array = PlayerPrefs.GetString(Totalshipsunlocked).ToCharArray();
        int total = 0;
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] == '1')
            {

                total++;
            }
        }
        // The unlock-all button hides once 5 or more flags are '1', for example "1111100000".
        if (total >= 5)
        {
            Btn_UnlockShips.SetActive(false);
        }
    }
}
