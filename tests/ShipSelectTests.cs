/*
 * Enters ship selection through the menu and checks browsing, buying, video and social unlocks,
 * and leaving. Unlocks are a ten-character PlayerPrefs string with one character per ship in
 * order, 1 meaning unlocked. Each test starts with only the first ship open, 1000000000.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShipSelectTests
{
	/// <summary>
	/// Selecting level 1 and waiting 3.5 s passes the two second loading delay, so callers start
	/// inside ShipSelect.
	/// </summary>
	static void IntoShipSelect()
	{
		Play.Do("click MenuManager LvlSel_Come", "wait 1", "click LevelSelectionManager SelectLevel 1", "wait 3.5");
		Assert.Equal("ShipSelect", Host.LoadedScene);
	}

	[Fact]
	public void S1_start_shows_the_first_ship_ready_to_play()
	{
		Play.Start(() => PlayerPrefs.SetInt("CoinsHave", 700));
		IntoShipSelect();
		Assert.Equal("OASIS", Play.Text("ShipsName"));
		Assert.True(Play.Shown("Btn_Play"));
		Assert.Equal("", Play.Text("mtext_locks"));
		Assert.Equal("700", Play.Text("Cash_Avail"));
		Assert.Equal("1000000000", PlayerPrefs.GetString("Totalshipsunlocked"));
		Assert.True(Play.Shown("Btn_UnlockShips"));
		Assert.Empty(Host.Errors);
	}

	static string Unlocked => PlayerPrefs.GetString(ShipSelectionManager.Totalshipsunlocked);

	[Fact]
	public void S2_the_arrows_browse_the_ships_with_their_prices_and_camera()
	{
		Play.Start();
		IntoShipSelect();
		// The second ship is locked and offers a video button in place of play.
		Play.Do("click ShipSelectionManager NextTruck");
		Assert.Equal("CARNIVAL LIBERTY", Play.Text("ShipsName"));
		Assert.False(Play.Shown("Btn_Play"));
		Assert.True(Play.Shown("videoBtn"));
		Play.Do("click ShipSelectionManager NextTruck", "wait 0.6");
		Assert.Equal("MV VENTURA", Play.Text("ShipsName"));
		// The third ship shows its price, and after 0.6 s the camera sits at CamPosition3.
		Assert.Equal("5000 Cash", Play.Text("mtext_locks"));
		Assert.Equal(Play.Find("CamPosition3").transform.position, Play.Find("CamForTS").transform.position);
		Assert.True(Play.Find("Btn_Prev").GetComponent<Image>().enabled);
		// At the first ship the previous arrow's image is disabled; nine steps forward reach the
		// tenth ship, whose next arrow is disabled.
		Play.Do("click ShipSelectionManager PrevTruck", "click ShipSelectionManager PrevTruck");
		Assert.Equal("OASIS", Play.Text("ShipsName"));
		Assert.False(Play.Find("Btn_Prev").GetComponent<Image>().enabled);
		for (int i = 0; i < 9; i++) Play.Do("click ShipSelectionManager NextTruck");
		Assert.Equal("CELEBRITY ECLIPSE", Play.Text("ShipsName"));
		Assert.False(Play.Find("Btn_Next").GetComponent<Image>().enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void S3_a_locked_ship_is_bought_with_enough_coins_and_opens_the_store_without()
	{
		Play.Start(() => PlayerPrefs.SetInt("CoinsHave", 6000));
		IntoShipSelect();
		// Buying the third ship for 5000 out of 6000 leaves 1000 and sets its character to 1
		// without leaving the scene.
		Play.Do("click ShipSelectionManager NextTruck", "click ShipSelectionManager NextTruck", "click ShipSelectionManager Checkpurchase");
		Assert.Equal("1010000000", Unlocked);
		Assert.Equal("1000", Play.Text("Cash_Avail"));
		Assert.Equal("", Play.Text("mtext_locks"));
		Assert.Equal("ShipSelect", Host.LoadedScene);

		// The fifth ship costs 20000, more than the 1000 left, so the store opens and neither the
		// coins nor the unlocks change.
		Play.Do("click ShipSelectionManager NextTruck", "click ShipSelectionManager NextTruck", "click ShipSelectionManager Checkpurchase");
		Assert.Equal("20000 Cash", Play.Text("mtext_locks"));
		Assert.True(Play.Shown("Store_Setup"));
		Assert.Equal(1000, PlayerPrefs.GetInt("CoinsHave"));
		Assert.Equal("1010000000", Unlocked);
	}

	[Fact]
	public void S4_play_with_an_unlocked_ship_spawns_it_in_the_level()
	{
		Play.Start();
		// IntoLevel with ship 3 unlocks all ships and steps forward twice, so the level spawns the
		// third ship's clone.
		Play.IntoLevel(1, 3);
		Assert.Equal(3, StaticVariables.my_shipSelected);
		Assert.Equal("Ship3(Clone)", GameObject.FindGameObjectWithTag("Vehicle").name);
	}

	[Fact]
	public void S5_ship_2_unlocks_after_three_rewarded_videos()
	{
		Play.Start();
		IntoShipSelect();
		// Each video on ship 2 lowers the count from 3; at 0 the second character becomes 1 and
		// play shows.
		Play.Do("click ShipSelectionManager NextTruck", "click ShipSelectionManager RequestAd");
		Assert.Equal("2", Play.Text("videoCountTxt"));
		Play.Do("click ShipSelectionManager RequestAd");
		Assert.Equal("1", Play.Text("videoCountTxt"));
		Assert.Equal("1000000000", Unlocked);
		Play.Do("click ShipSelectionManager RequestAd");
		Assert.Equal("0", Play.Text("videoCountTxt"));
		Assert.Equal("1100000000", Unlocked);
		Assert.True(Play.Shown("Btn_Play"));
	}

	[Fact]
	public void S6_a_video_for_coins_adds_the_reward_to_the_label()
	{
		Play.Start(() => PlayerPrefs.SetInt("CoinsHave", 100));
		IntoShipSelect();
		// One video for coins adds 500, taking 100 to 600, in both the label and PlayerPrefs.
		Play.Do("click ShipSelectionManager Videoreward");
		Assert.Equal("600", Play.Text("Cash_Avail"));
		Assert.Equal(600, PlayerPrefs.GetInt("CoinsHave"));
	}

	[Fact]
	public void S7_the_social_unlock_frees_the_shown_ship_and_asks_to_share_a_second_later()
	{
		Play.Start();
		IntoShipSelect();
		// The social unlock frees the shown third ship at once. The share popup appears only after
		// about a second, and UnlockShipdata holds 3, the shown ship's number.
		Play.Do("click ShipSelectionManager NextTruck", "click ShipSelectionManager NextTruck", "click ShipSelectionManager CheckFConnect");
		Assert.Equal("1010000000", Unlocked);
		Assert.False(Play.Shown("FbShare_PopUp"));
		Play.Do("wait 1.1");
		Assert.True(Play.Shown("FbShare_PopUp"));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.UnlockShipdata));
	}

	[Fact]
	public void S8_back_lands_on_the_level_selection_and_the_store_opens_and_closes()
	{
		Play.Start();
		IntoShipSelect();
		Play.Do("click ShipSelectionManager GoToStore");
		Assert.True(Play.Shown("Store_Setup"));
		Play.Do("click ShipSelectionManager Store_Go");
		Assert.False(Play.Shown("Store_Setup"));
		// Going back waits 4 s for the menu scene, which opens on level selection and not on the
		// main menu.
		Play.Do("click ShipSelectionManager BackToLevelSelection", "wait 4");
		Assert.Equal("MenuScene", Host.LoadedScene);
		Assert.True(Play.Shown("LvlSel_Setup"));
		Assert.False(Play.Shown("Menu_Setup"));
		Assert.Empty(Host.Errors);
	}
}
