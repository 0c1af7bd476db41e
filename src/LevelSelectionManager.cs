/*
 * Drives the level-select screen. It collects the level entries under one parent, labels them, and
 * shows or hides each lock from the saved count of unlocked levels. It also lets the user step
 * through the entries one at a time. The browse index lvlNumber is 0-based, while LevelNo and the
 * saved count are 1-based; LevelNo is set to lvlNumber + 1 after each step. Choosing a level
 * stores it in StaticVariables, names ShipSelect as the scene to load and opens the Loading scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour 
{
	public static LevelSelectionManager Instance;

	public GameObject Levelsobj;
	public List<GameObject> Allevels;

	public List<GameObject> Lockobj;

	public static int lvlNumber;
	public AudioSource Swipe_BS;


	/// <summary>
	/// 1-based number of the browsed level, used by GotoShipSelection.
	/// </summary>
	private int LevelNo=1;

	/// <summary>
	/// Count of unlocked levels read from prefs; HighLight clamps it to 19.
	/// </summary>
	public static int UnlockedLvlNumbr;
	public GameObject Play_btn;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// Child order becomes the list index, and that index stands for the level number minus
		// one.
		foreach (Transform child in Levelsobj.transform) {
			Allevels.Add (child.gameObject);
			if (child.transform.FindChild ("Levelnumber") && child.transform.FindChild ("Levelnumber").GetComponentInChildren<Text> ()) {
				// The label takes the child's name from the sixth character on, so a child named
				// Level12 reads LEVEL 12; a name shorter than five characters throws.
				child.transform.FindChild ("Levelnumber").GetComponentInChildren<Text> ().text = "LEVEL " + child.name.Substring (5);
			}

			if (child.transform.FindChild ("Lock")) {
				// Locks are listed in the same child order, so lock i lines up with level i only
				// while every child has a Lock.
				Lockobj.Add (child.transform.FindChild ("Lock").gameObject);
			}
		}

		if (!PlayerPrefs.HasKey (StaticVariables.prefs_Lvls))
		{
			// A first run starts with level 1 unlocked.
			PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 1);
		}
	
		UnlockedLvlNumbr=PlayerPrefs.GetInt(StaticVariables.prefs_Lvls);
		CheckLocksLevels ();
		LevelNo = PlayerPrefs.GetInt(StaticVariables.prefs_Lvls);

	}



	public void CheckLocksLevels()
	{

		for (int i = 0; i < Lockobj.Count; i++)
		{
			
			// With 3 levels unlocked, locks 0 to 2 are hidden and lock 3 onward is shown.
			if(i <= (PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)-1)) 
			{
				Lockobj[i].gameObject.SetActive(false);
			}
			else
			{
				Lockobj[i].gameObject.SetActive(true);
			}
		}
	}

	public void HighLight()
	{
		lvlNumber = (UnlockedLvlNumbr-1);
		// The highlight index is capped at 18, as the unlocked count is capped at 19 below, so
		// the index names the level shown.
		if(lvlNumber>=18)
		{
			lvlNumber=18;
		}

		for (int i = 0; i < Allevels.Count; i++) 
		{		
			// Every entry is hidden and shrunk to zero, then the last unlocked one is shown and
			// grown back to full scale after 1.4 s.
			Allevels [i].transform.localScale = new Vector3 (0, 0, 0);
			Allevels [i].SetActive (false);
			if (UnlockedLvlNumbr >= 20) 
			{
				UnlockedLvlNumbr = 19;
			}

			Allevels [UnlockedLvlNumbr - 1].gameObject.SetActive (true);

			iTween.ScaleTo (Allevels [UnlockedLvlNumbr-1].gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.2, "delay", 1.4, "easetype", iTween.EaseType.easeOutBack));
		}

	}

	public void Back_Pressed()
	{
		for (int i = 1; i < Allevels.Count; i++) 
		{
			Allevels [i].transform.localScale = new Vector3 (0, 0, 0);
			Allevels [i].SetActive (false);
			lvlNumber = (UnlockedLvlNumbr-1);
		}

	}

	public void PLaySel_Pressed()
	{

		for (int i = 0; i < Allevels.Count; i++) 
		{
			Allevels [0].transform.localScale = new Vector3 (0, 0, 0);
			Allevels [0].SetActive (true);

		}

	
	}
	public void NextTruck()
	{
		// Forward browsing ends at index 2, the third entry.
		if (lvlNumber == (2))
		{
			return;
		}
		else if (lvlNumber < (2))
		{
			lvlNumber++;
			// After HighLight only one level is shown: the browsed one takes its place.
			if (!Allevels [lvlNumber].activeSelf) { Allevels [lvlNumber - 1].SetActive (false); Allevels [lvlNumber].SetActive (true); }

				// The Play button shows only for unlocked levels: with 2 unlocked, index 1 shows
				// it and index 2 hides it.
				if (lvlNumber < PlayerPrefs.GetInt (StaticVariables.prefs_Lvls)) {
						Play_btn.SetActive (true);
				} else {
						Play_btn.SetActive (false);
				}

				// The zero-time tween sets the entry to full scale at once.
				iTween.ScaleTo (Allevels [lvlNumber].gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.0, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
				iTween.ScaleTo (Allevels [lvlNumber].gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.2f, "delay", 0.1, "easetype", iTween.EaseType.easeOutBack));
		}
		// The swipe sound plays even when the index did not move.
		Swipe_BS.Play();
		// Converts the 0-based index into the 1-based level number that GotoShipSelection checks.
		LevelNo = lvlNumber+1;
	}
	public void PrevTruck()

	{
		// Index 0 is the first entry, so backward browsing stops there.
		if (lvlNumber == 0)
		{
			return;
		}
		else if (lvlNumber > 0)
		{
			lvlNumber--;
			if (!Allevels [lvlNumber].activeSelf) { Allevels [lvlNumber + 1].SetActive (false); Allevels [lvlNumber].SetActive (true); }


			if (lvlNumber < PlayerPrefs.GetInt (StaticVariables.prefs_Lvls)) 
			{
				Play_btn.SetActive (true);
			} 
			else 
			{
				Play_btn.SetActive (false);
			}

     		iTween.ScaleTo (Allevels [lvlNumber].gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.0, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
			iTween.ScaleTo (Allevels [lvlNumber].gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.2f, "delay", 0.1, "easetype", iTween.EaseType.easeOutBack));

		}
		Swipe_BS.Play();
		LevelNo =lvlNumber+1;
	}

	public void LevelSelection()
	{
		switch (LevelNo)
		{
			case 1:
			{
				print ("you clicked on level_1");

				LevelNo = 1;
				break;
			}
			default:
			{
				break;
			}



		}	
	}
	public void SelectLevel (int lvlNumber)
	{
		
		// Only a level whose number is within the saved unlocked count can be opened.
		if (lvlNumber <= PlayerPrefs.GetInt (StaticVariables.prefs_Lvls)) 
		{

			StaticVariables.my_levelSelected = lvlNumber;
			StaticVariables.sv_LoadScene = "ShipSelect";
			// The rest of this method still runs after the Loading scene is requested, so the
			// world below is still set.
			Application.LoadLevel ("Loading");	
			print ("LevelNo.........." + StaticVariables.my_levelSelected);


			// Odd levels 1 to 9 use world 1 and even levels 2 to 10 use world 2; any other number
			// leaves skibokschange.world as it was.
			if (StaticVariables.my_levelSelected == 1 || StaticVariables.my_levelSelected == 3 || StaticVariables.my_levelSelected == 5 || StaticVariables.my_levelSelected == 7 || StaticVariables.my_levelSelected == 9) {
				skibokschange.world = 1;
			} 
			if (StaticVariables.my_levelSelected == 2 || StaticVariables.my_levelSelected == 4 || StaticVariables.my_levelSelected == 6 || StaticVariables.my_levelSelected == 8 || StaticVariables.my_levelSelected == 10)
			{
				skibokschange.world = 2;
			}

		}


	}





	public void GotoShipSelection()
	{
		// Same unlock check as SelectLevel, but on the browsed LevelNo and without setting the
		// world.
		if (LevelNo <= PlayerPrefs.GetInt (StaticVariables.prefs_Lvls)) 
		{
			StaticVariables.my_levelSelected = LevelNo;
			StaticVariables.sv_LoadScene = "ShipSelect";
			Application.LoadLevel ("Loading");	
		}

	}

	public void Call_PopUps()
	{
	}

	public void UnlockAll()
	{
		// Grants cash, sets the unlocked count to 20 and writes ten 1 characters under the
		// ship-unlock key.
		StoreManager.AddCash (1000000);

		PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 20);

		Debug.Log ("Levels Dat>>>>>>>>>>>>>>>>>>"+PlayerPrefs.GetInt(StaticVariables.prefs_Lvls));

		PlayerPrefs.SetString (ShipSelectionManager.Totalshipsunlocked, "1111111111" );

	}
}
