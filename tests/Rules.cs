using System;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreRules
{
	public StoreRules() => PlayerPrefs.DeleteAll();

	[Fact]
	public void Cash_is_spent_to_the_exact_balance_refused_when_short_and_added()
	{
		PlayerPrefs.SetInt("CoinsHave", 5000);
		Assert.False(StoreManager.DeductCashAndUpdate(5001));
		Assert.Equal(5000, StoreManager.GetCash());
		Assert.True(StoreManager.DeductCashAndUpdate(5000));
		Assert.Equal(0, StoreManager.GetCash());
		StoreManager.AddCash(300);
		StoreManager.AddCash(200);
		Assert.Equal(500, StoreManager.GetCash());
	}
}

public class DailyBonusRules
{
	public DailyBonusRules() => PlayerPrefs.DeleteAll();

	static void StoreDaysAgo(int days) =>
		PlayerPrefs.SetString(StaticVariables.DailyBonusData, DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

	[Fact]
	public void First_run_counts_one_day_and_the_same_day_none()
	{
		Assert.Equal(1, DailyBonusTimer.CheckDailyCoins());
		Assert.Equal(0, DailyBonusTimer.CheckDailyCoins());
	}

	[Fact]
	public void A_later_day_counts_the_days_passed_once()
	{
		StoreDaysAgo(3);
		Assert.Equal(3, DailyBonusTimer.CheckDailyCoins());
		Assert.Equal(0, DailyBonusTimer.CheckDailyCoins());
	}
}
