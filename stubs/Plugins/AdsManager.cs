// Stand-in for the ads, rating and in-app purchase service: it shows no ad and no purchase ever
// succeeds here. A rewarded video counts as watched at once and hands its reward on.
using System;
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public enum RewardType { WatchToResume, Unlock, Coins }

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	[Serializable]
	public class Product
	{
		public string id;
	}

	public Product[] productIds;
	public int promoCoins;
	public bool isPromoEnabled;
	public float levelCompleteAdDelay;
	public float levelFailAdDelay;
	public int rewardCoins;

	void Awake()
	{
		Instance = this;
	}

	public void SetStatus(ReachedPage page, int level)
	{
		Debug.Log("Ads: status " + page + " " + level);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay)
	{
		Debug.Log("Ads: status " + page + " after " + delay + " s");
	}

	public void ShowRateDialog(int level)
	{
		Debug.Log("Ads: rate dialog at level " + level);
	}

	public void ShowShareDialog(int level)
	{
		Debug.Log("Ads: share dialog at level " + level);
	}

	public void ShowMoreGames()
	{
		Debug.Log("Ads: more games");
	}

	public void ShowDialogWithEdittext(string message, string ok, string cancel)
	{
		Debug.Log("Ads: dialog \"" + message + "\" [" + ok + "] [" + cancel + "]");
	}

	public void ShowRewardedVideo(RewardType type)
	{
		Debug.Log("Ads: rewarded video watched for " + type);
		switch (type)
		{
			case RewardType.WatchToResume:
				GameManager.Instance.ResetShip();
				break;
			case RewardType.Unlock:
				ShipSelectionManager.Instance.unlockShip();
				break;
			case RewardType.Coins:
				StoreManager.AddCash(rewardCoins);
				break;
		}
	}
}
