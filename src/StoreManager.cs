/*
 * Keeps the player's coin balance in PlayerPrefs under the key "CoinsHave" and offers static
 * helpers to read it, spend from it and add to it. Each helper rereads the stored value first, so
 * the cached totalCash is current only after a call to GetCash.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

	public	static string IngameCash="IngameCash";
	public	static string IngameTrucks="IngameShips";
	public	static int totalCash=500;
	public static int AddedMoney;
	public	static string UnlockShipdata="UnlockShipdata";
	public	static string UnlockShipdata1="UnlockShipdata1";
	public	static string UnlockShipdata2="UnlockShipdata2";
	public	static string UnlockShipdata3="UnlockShipdata3";
	public	static string UnlockShipdata4="UnlockShipdata4";
	
	public static int[] truckPrices = new int[] {
    0,
	0,
	5000,
	10000,
	20000,
	25000,
	30000,
	35000,
	40000,
	45000
  	};
	// Use this for initialization
	void Start () {

	}
	
	public	static int GetCash()
	{
		// PlayerPrefs.GetInt returns 0 when the key has never been saved, so a new player starts
		// with no coins, not 500.
		totalCash=PlayerPrefs.GetInt("CoinsHave");

		return totalCash;
	
	}
	
	public	static bool DeductCashAndUpdate(int amount)
	{
		int cashHave=GetCash();
		Debug.Log("amount:="+amount+" cashHave:="+cashHave);
		// Spends only when the balance covers the amount. With 800 stored, an amount of 500 leaves
		// 300 and returns true, while 900 changes nothing and returns false.
		if(amount<=cashHave)
		{
			cashHave-=amount;
			
			PlayerPrefs.SetInt("CoinsHave",cashHave);
			
			return true;
			
		
		}
		else
		{
			return false;		
		}
	}
	
	public	static void AddCash(int amount)
	{
		int cashHave=GetCash();
		 
		AddedMoney = amount;
		cashHave=cashHave+amount;
		
		PlayerPrefs.SetInt("CoinsHave",cashHave);
		
		print(cashHave+"cashHave");
	}


}
