/*
 * Checks the loading screen opened from level selection. No scene load starts before about two
 * seconds. After that, the label follows the asynchronous load's progress at each step, and scene
 * activation is allowed once progress reaches 0.85, until ship selection opens.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void L1_loading_waits_two_seconds_follows_the_progress_and_opens_the_scene()
	{
		Play.Start();
		Play.Do("click MenuManager LvlSel_Come", "wait 1", "click LevelSelectionManager SelectLevel 1", "wait 1.96");
		Assert.Equal("Loading", Host.LoadedScene);
		var script = Play.Find("LoadGameScript").GetComponent<LoadGameScript>();
		var load = typeof(LoadGameScript).GetField("_async", BindingFlags.NonPublic | BindingFlags.Instance);
		// _async is private, so it is read by reflection; null at 1.96 s shows that no load has
		// begun yet.
		Assert.Null(load.GetValue(script));
		Assert.Equal("Loading 0 %", Play.Text("LoadingText"));
		Play.Do("wait 0.1");
		var operation = (AsyncOperation)load.GetValue(script);
		Assert.NotNull(operation);
		for (int frame = 0; Host.LoadedScene == "Loading"; frame++)
		{
			Assert.True(frame < 100, "the scene never came up");
			float progress = operation.progress;
			Play.Do("wait 0.02");
			Assert.Equal(progress >= 0.85f, operation.allowSceneActivation);
			if (Host.LoadedScene == "Loading") Assert.Equal("Loading " + (int)(progress * 100) + " %", Play.Text("LoadingText"));
		}
		Assert.Equal("ShipSelect", Host.LoadedScene);
		Assert.Empty(Host.Errors);
	}
}
