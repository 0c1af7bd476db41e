/*
 * Drives the main menu through Play commands and checks what is shown, what is saved in
 * PlayerPrefs and what the game prints. Each test begins with Play.Start, which restores the
 * game's static fields and clears saved progress unless keepProgress is set. Values carried across
 * restarts within one test, such as the daily bonus index or the driver name, are therefore
 * exactly the ones being checked. A command clicks a named component's method, waits some seconds
 * or types keyboard input.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_first_start_shows_the_menu_and_seeds_the_progress()
	{
		// The seed runs after PlayerPrefs are cleared and before the menu starts, so the coin
		// label shows 1200 without any wait.
		Play.Start(() => PlayerPrefs.SetInt("CoinsHave", 1200));
		Assert.Equal("1200", Play.Text("totalscoretext"));
		Assert.True(Play.Find("PreMenu_BGS").GetComponent<AudioSource>().isPlaying);
		Assert.True(Play.Shown("Menu_Setup"));
		foreach (var panel in new[] { "LvlSel_Setup", "Sett_Setup", "Store_Setup", "DailyBonusPage", "FreeCoinsPage" })
			Assert.False(Play.Shown(panel), panel);
		// A first start seeds the key "a" to 1; M6 sets this same key to choose how many levels
		// are open.
		Assert.Equal(1, PlayerPrefs.GetInt("a"));
		Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex));
		Assert.True(PlayerPrefs.HasKey("newusera"));
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal("BUY", Play.Text("Text_InApBtn1"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void M2_the_daily_bonus_shows_3_s_after_a_start_on_a_new_day_and_not_again_that_day()
	{
		Play.Start();
		// Waits of 2.9 s and then 0.2 s more bracket the three second delay before the bonus page
		// appears.
		Play.Do("wait 2.9");
		Assert.False(Play.Shown("DailyBonusPage"));
		Play.Do("wait 0.2");
		Assert.True(Play.Shown("DailyBonusPage"));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex));

		// A restart on the same day with kept progress must neither show the page nor advance the
		// index.
		Play.Start(keepProgress: true);
		Play.Do("wait 3.5");
		Assert.False(Play.Shown("DailyBonusPage"));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex));

		// Saving yesterday's date in the invariant yyyy-MM-dd form makes the restart count as a
		// new day, so the index moves from 1 to 2.
		Play.Start(() => PlayerPrefs.SetString(StaticVariables.DailyBonusData,
			DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)), keepProgress: true);
		Play.Do("wait 3.5");
		Assert.True(Play.Shown("DailyBonusPage"));
		Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex));
	}

	[Fact]
	public void M3_settings_open_over_closed_panels_with_the_promo_button_as_the_ads_say()
	{
		Play.Start();
		// Opening the store and then settings checks that settings closes the other panels instead
		// of stacking over them.
		Play.Do("click MenuManager Store_Come", "click MenuManager Settings_Come");
		Assert.True(Play.Shown("Sett_Setup"));
		Assert.False(Play.Shown("Store_Setup"));
		Assert.False(Play.Shown("LvlSel_Setup"));
		Assert.True(Play.Shown("Sett_Btn8"));
		Play.Do("click MenuManager Settings_Go");
		Assert.False(Play.Shown("Sett_Setup"));

		// With promo turned off, reopening settings must hide the promo button Sett_Btn8.
		AdsManager.Instance.isPromoEnabled = false;
		Play.Do("click MenuManager Settings_Come");
		Assert.False(Play.Shown("Sett_Btn8"));
	}

	[Fact]
	public void M4_the_sound_switch_flips_the_setting_volume_and_sprite()
	{
		Play.Start();
		var button = Play.Find("Btn_Sound").GetComponent<Image>();
		// Each switch flips the saved string, moves the listener volume between 0 and 1 and swaps
		// the button sprite.
		Play.Do("click MenuManager SwitchSound");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("SoundOff", button.sprite.name);
		Play.Do("click MenuManager SwitchSound");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("SoundOn", button.sprite.name);
		// The third switch leaves sound Off; after entering a level and returning to the menu, the
		// test expects On and volume 1 again.
		Play.Do("click MenuManager SwitchSound");
		Play.IntoLevel(1);
		Play.Do("click GameManager GoToMenu", "wait 4");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void M5_the_store_and_the_free_coins_page_open_and_close()
	{
		Play.Start();
		// Coins are set after start, so the label read once the store has opened must show the new
		// 350.
		PlayerPrefs.SetInt("CoinsHave", 350);
		Play.Do("click MenuManager Store_Come", "wait 2.1");
		Assert.True(Play.Shown("Store_Setup"));
		Assert.False(Play.Shown("Menu_Setup"));
		Assert.Equal("350", Play.Text("totalscoretext"));
		// After 2.1 s the store content is expected back at its local origin.
		Assert.Equal(Vector3.zero, Play.Find("StoreContent").transform.localPosition);
		Play.Do("click MenuManager Store_Go");
		Assert.False(Play.Shown("Store_Setup"));
		Play.Do("click MenuManager ShowFreeCoinsPage");
		Assert.True(Play.Shown("FreeCoinsPage"));
		Play.Do("click MenuManager FreeCoinsPage_Go");
		Assert.False(Play.Shown("FreeCoinsPage"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void M6_the_level_selection_shows_the_unlocked_levels_and_opens_a_level()
	{
		Play.Start(() => PlayerPrefs.SetInt("a", 3));
		// The panel is hidden 0.5 s after the click and shown by 0.7 s.
		Play.Do("click MenuManager LvlSel_Come", "wait 0.5");
		Assert.False(Play.Shown("LvlSel_Setup"));
		Play.Do("wait 0.2");
		Assert.True(Play.Shown("LvlSel_Setup"));
		Assert.Equal("LEVEL 7", Play.Find("Level7").transform.FindChild("Levelnumber").GetComponent<Text>().text);
		// With "a" at 3, levels 1 to 3 have no active lock and level 4 does.
		Assert.False(Play.Find("Level3").transform.FindChild("Lock").gameObject.activeSelf);
		Assert.True(Play.Find("Level4").transform.FindChild("Lock").gameObject.activeSelf);

		// Choosing locked level 4 keeps the menu scene loaded; choosing level 2 reaches ship
		// selection and stores 2 in both level fields.
		Play.Do("click LevelSelectionManager SelectLevel 4", "wait 0.1");
		Assert.Equal("MenuScene", Host.LoadedScene);
		Play.Do("click LevelSelectionManager SelectLevel 2", "wait 3.5");
		Assert.Equal("ShipSelect", Host.LoadedScene);
		Assert.Equal(2, StaticVariables.my_levelSelected);
		Assert.Equal(2, skibokschange.world);
	}

	[Fact]
	public void M6_the_arrows_browse_the_open_levels_and_close_the_panel()
	{
		Play.Start(() => PlayerPrefs.SetInt("a", 2));
		// With two levels open, the second NextTruck moves onto a level past them and hides the
		// play button; PrevTruck shows it again.
		Play.Do("click MenuManager LvlSel_Come", "wait 1", "click LevelSelectionManager NextTruck", "click LevelSelectionManager NextTruck");
		Assert.False(Play.Shown("Play_btn"));
		Play.Do("click LevelSelectionManager PrevTruck");
		Assert.True(Play.Shown("Play_btn"));
		// After HighLight the arrows switch which level object is active, Level3 or Level2.
		Play.Do("click LevelSelectionManager HighLight", "click LevelSelectionManager NextTruck");
		Assert.True(Play.Shown("Level3"));
		Assert.False(Play.Shown("Level2"));
		Play.Do("click LevelSelectionManager PrevTruck");
		Assert.True(Play.Shown("Level2"));
		Assert.False(Play.Shown("Level3"));
		Play.Do("click MenuManager LvlSel_Go");
		Assert.False(Play.Shown("LvlSel_Setup"));
		// GotoShipSelection still works after the panel closes and uses the level last browsed, 2.
		Play.Do("click LevelSelectionManager GotoShipSelection", "wait 3.5");
		Assert.Equal(2, StaticVariables.my_levelSelected);
		Assert.Equal("ShipSelect", Host.LoadedScene);
	}

	[Fact]
	public void M6_unlock_all_gives_coins_every_level_and_every_ship()
	{
		Play.Start(() => PlayerPrefs.SetInt("CoinsHave", 10));
		// Unlock all adds 1000000 to the 10 coins, sets "a" to 20 and marks all ten ships with 1.
		Play.Do("click LevelSelectionManager UnlockAll");
		Assert.Equal(1000010, PlayerPrefs.GetInt("CoinsHave"));
		Assert.Equal(20, PlayerPrefs.GetInt("a"));
		Assert.Equal("1111111111", PlayerPrefs.GetString(ShipSelectionManager.Totalshipsunlocked));
	}

	[Fact]
	public void M7_the_driver_name_takes_ten_typed_letters_is_saved_and_an_empty_entry_restores_it()
	{
		Play.Start();
		// The typed name is cut to its first ten characters, Captain_Ne, and appears in both name
		// fields and after a restart.
		Play.Do("click NameFeild OnkeyButtons", "keyboard Captain_Nemo_Jr");
		Assert.Equal("Captain_Ne", Play.Text("Name"));
		Assert.Equal("Captain_Ne", Play.Text("NameMain"));
		Play.Start(keepProgress: true);
		Assert.Equal("Captain_Ne", Play.Text("Name"));
		// An empty keyboard entry leaves the saved name in place after 0.1 s.
		Play.Do("click NameFeild OnkeyButtons", "keyboard", "wait 0.1");
		Assert.Equal("Captain_Ne", Play.Text("Name"));
	}

	[Fact]
	public void M8_the_social_buttons_reach_their_services()
	{
		Play.Start();
		// Play.Do captures console output, so each service call is checked by the line it prints.
		string said = Play.Do("click BtnAct_AdsRelated Call_Share", "click BtnAct_AdsRelated Call_MoreGames", "click BtnAct_AdsRelated Call_Like",
			"click BtnAct_AdsRelated Call_Ach", "click BtnAct_AdsRelated Call_Lb", "click BtnAct_AdsRelated Call_Promo", "click BtnAct_AdsRelated Call_Feedback");
		Assert.Contains("Facebook: share", said);
		Assert.Contains("Ads: more games", said);
		Assert.Contains("OpenURL fb://page/000000000000000", said);
		Assert.Contains("GameServices: achievements", said);
		Assert.Contains("GameServices: leaderboard", said);
		Assert.Contains("Enter Promocode To Get 5000 Free, Worth Buy", said);
		Assert.Contains("Feed Back Here", said);
	}

	[Fact]
	public void M9_the_menu_ship_rocks_the_cameras_follow_and_the_sky_changes()
	{
		Play.Start();
		var ship = Play.Find("MenuShipAnim").transform;
		var cam = Play.Find("MenuCamAnim").transform;
		var sky = cam.GetComponent<Skybox>();
		Assert.Equal("MenuSky1", sky.material.name);
		Vector3 tilt = ship.localEulerAngles;
		// Within 3 s the ship's rotation must change while the camera heads for the settings
		// anchor. After 2.1 s more it is nearer the anchor, faces the ship to a dot product above
		// 0.999, and the sky has switched.
		Play.Do("click MenuCamAnim Sett_Pos", "wait 3");
		Assert.NotEqual(tilt, ship.localEulerAngles);
		float toAnchor = (cam.position - Play.Find("SettCamPos").transform.position).magnitude;
		Play.Do("wait 2.1");
		Assert.True((cam.position - Play.Find("SettCamPos").transform.position).magnitude < toAnchor);
		Assert.True(Vector3.Dot(cam.forward, (ship.position - cam.position).normalized) > 0.999f);
		Assert.Equal("MenuSky2", sky.material.name);
		// The chase camera stays about 5 units above the ship, within 0.5, and about 15 units from
		// it, within 3.
		var chase = Play.Find("MenuCamForShip").transform;
		Assert.True(Mathf.Abs(chase.position.y - (ship.position.y + 5)) < 0.5f);
		Assert.True(Mathf.Abs((chase.position - ship.position).magnitude - 15) < 3);
		Assert.Empty(Host.Errors);
	}
}
