using UnityEngine;
using Xunit;

public class GameTests
{
	static Transform Ship => GameObject.FindGameObjectWithTag("Vehicle").transform;
	static Transform Camera => GameObject.Find("CraneCameraControl").transform;

	/// <summary>Level 1 with the help closed and the controls in hand.</summary>
	static void Level1()
	{
		Play.Start();
		Play.IntoLevel(1);
		Play.Do("click Helppage SkipMyHelp", "click GameManager MyCarGui_Come");
	}

	/// <summary>Both stars, the pickup, then both ends 1 s in the drop and the 5 s to the win.</summary>
	static void Win()
	{
		Play.Do("enter Vehicle Ring1", "enter Vehicle Ring2", "enter ShipFront PickUp", "enter ShipBack PickUp", "wait 10",
			"stay ShipFront Drop", "stay ShipBack Drop", "wait 1.1", "wait 5");
	}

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

	[Fact]
	public void G11_a_resume_before_any_ring_puts_the_ship_back_at_the_spawn_and_it_drives_again()
	{
		Level1();
		Play.Do("slider GearBox 0", "wait 1", "enter Vehicle AIShip");
		Assert.True(Play.Shown("WatchVideoPage"));
		Play.Do("click GameManager lvlstartvideo");
		Assert.Equal(Scenes.Spawn, Ship.position);
		Assert.False(Play.Shown("WatchVideoPage"));
		Assert.False(Play.Find("AIShip").GetComponent<Rigidbody>().isKinematic);
		Play.Do("slider GearBox 0", "wait 1");
		Assert.True(Ship.position.z > Scenes.Spawn.z + 5, Ship.position.ToString());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G14_the_camera_orbits_the_ship_after_a_fail_and_follows_it_after_the_resume()
	{
		Level1();
		Play.Do("wait 3", "enter Vehicle AIShip", "wait 0.1");
		Vector3 before = Camera.position - Ship.position;
		Play.Do("wait 2");
		Vector3 after = Camera.position - Ship.position;
		Assert.InRange(Vector3.Dot(before.normalized, after.normalized), -1f, 0.9f);
		Play.Do("click GameManager lvlstartvideo", "wait 4");
		Vector3 behind = Camera.position - Ship.position;
		Assert.True(behind.z < -15 && Mathf.Abs(behind.x) < 2, behind.ToString());
	}

	[Theory]
	[InlineData("GoToMenu", "MenuScene", "Menu_Setup")]
	[InlineData("NextLevel", "MenuScene", "LvlSel_Setup")]
	[InlineData("RestartLevel", "AllLevels", "Level1(Clone)")]
	public void G13_the_page_buttons_leave_the_game_also_after_a_win(string button, string scene, string shown)
	{
		Level1();
		Win();
		Assert.True(Play.Shown("LevelCompletePage"));
		Play.Do("wait 5.1");
		Assert.Equal(0, Time.timeScale);
		Play.Do("click GameManager " + button, "wait 4");
		Assert.Equal(scene, Host.LoadedScene);
		Assert.True(Play.Shown(shown));
		Assert.False(Play.Shown("LevelCompletePage"));
		Assert.Empty(Host.Errors);
	}
}
