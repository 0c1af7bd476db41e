using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShipSelectTests
{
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
}
