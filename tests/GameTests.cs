using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void G1_start_spawns_the_chosen_level_and_ship_with_its_task_and_help()
	{
		Play.Start();
		Play.IntoLevel(1);
		Assert.Equal("Level1(Clone)", Play.Find("Level1(Clone)").name);
		Assert.True(Play.Shown("Level1(Clone)"));
		Assert.False(Play.Shown("Level1"));
		var ship = GameObject.FindGameObjectWithTag("Vehicle");
		Assert.Equal("Ship1(Clone)", ship.name);
		Assert.Equal(Scenes.Spawn, ship.transform.position);
		Assert.Equal("TASK:Collect 2 Stars", Play.Text("TaskTest"));
		Assert.Equal("0/2", Play.Text("TargetText"));
		Assert.True(Play.Find("Play_BGS").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shown("WarningSet"));
		Play.Do("click Helppage On_Touch_Normal");
		Assert.Equal(180, TimeManager.guiTime);
		Assert.Empty(Host.Errors);
	}
}
