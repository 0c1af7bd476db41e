/*
 * Holds the handlers that UI buttons call for sharing, more games, opening a page link,
 * achievements, leaderboards and a promo-code dialog. Some forward to a shared Instance of a
 * manager class, and others only print a message. Awake stores the instance in a static field so
 * other scripts can reach it.
 */
using UnityEngine;


public class BtnAct_AdsRelated : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the last one to wake wins.
    /// </summary>
    public static BtnAct_AdsRelated myScript;


    void Awake()
    {
        myScript = this;
    }


	// Use this for initialization
	void Start ()
    {
	
	}


    // Update is called once per frame
    void Update ()
    {
	
	}


    public void Authenticate()
    {
    }


	//----------------------------
    public void Call_Share()
    {
        FacebookHandler.Instance.Share();
        print("Share Here");
    }
	//----------------------------
    public void Call_MoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
        print("MG Here");
    }
	//----------------------------
    public void Call_Like()
    {
        // Fb Page
        string link = "fb://page/000000000000000";
        Application.OpenURL(link);
        print("Like Here");
    }
	//----------------------------
    public void Call_FbShare()
    {
        print("Fb Share Here");
    }
	//----------------------------
    public void Call_FactShare()
    {
        print("Fb Share Here");
    }
	//----------------------------
    public void Call_Feedback()
    {
        print("Feed Back Here");
    }
	//----------------------------
    public void Call_Ach()
    {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }
	//----------------------------
    public void Call_Lb()
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
    }
    //----------------------------
    public void Call_FBWithOutId()
    {
        Debug.Log("got fb btn");
    }
    //----------------------------
    public void Call_Promo()
    {
        // The message uses the manager's promoCoins and the string saved under the first product
        // id, falling back to Buy when nothing is stored; with 100 coins and no stored value it
        // reads "Enter Promocode To Get 100 Free, Worth Buy".
        AdsManager.Instance.ShowDialogWithEdittext("Enter Promocode To Get " + AdsManager.Instance.promoCoins + " Free, Worth " + PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id, "Buy"),
                                "Ok",
                                "Cancel");

    }

    public void ShareDone()
    {
    }
}
