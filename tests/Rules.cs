/*
 * Checks the static cash helpers on PlayerPrefs alone, with no scene. A deduction above the
 * balance is refused and changes nothing, one equal to it leaves 0, and additions accumulate.
 */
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
