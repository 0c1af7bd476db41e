using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_first_start_shows_the_menu_and_seeds_the_progress()
	{
		Play.Start(() => PlayerPrefs.SetInt("CoinsHave", 1200));
		Assert.Equal("1200", Play.Text("totalscoretext"));
		Assert.True(Play.Find("PreMenu_BGS").GetComponent<AudioSource>().isPlaying);
		Assert.True(Play.Shown("Menu_Setup"));
		foreach (var panel in new[] { "LvlSel_Setup", "Sett_Setup", "Store_Setup", "DailyBonusPage", "FreeCoinsPage" })
			Assert.False(Play.Shown(panel), panel);
		Assert.Equal(1, PlayerPrefs.GetInt("a"));
		Assert.Equal(0, PlayerPrefs.GetInt(StaticVariables.DailyBonusIndex));
		Assert.True(PlayerPrefs.HasKey("newusera"));
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal("BUY", Play.Text("Text_InApBtn1"));
		Assert.Empty(Host.Errors);
	}
}
