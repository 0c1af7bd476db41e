using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void L1_loading_waits_two_seconds_follows_the_progress_and_opens_the_scene()
	{
		Play.Start();
		Play.Do("click MenuManager LvlSel_Come", "wait 1", "click LevelSelectionManager SelectLevel 1", "wait 0.02");
		Assert.Equal("Loading", Host.LoadedScene);
		Assert.Equal("Loading 0 %", Play.Text("LoadingText"));
		Play.Do("wait 2.04");
		Assert.Equal("Loading 10 %", Play.Text("LoadingText"));
		Play.Do("wait 0.06");
		Assert.Equal("Loading 40 %", Play.Text("LoadingText"));
		Play.Do("wait 0.2");
		Assert.Equal("ShipSelect", Host.LoadedScene);
		Assert.Empty(Host.Errors);
	}
}
