/*
 * Checks the scenery and ambient behaviour of the levels: weather and skybox, the glowing path and
 * crew dialogue, airplanes and their toys, scrolling water, spinning rings and a bobbing float, an
 * AI ship that holds while blocked, the drop gate's door, and the target and clock for levels past
 * 20. Each test starts a new game through Play.Start and Play.IntoLevel. It then drives the game
 * with timed text commands sent to Play.Do and reads the scene back through Play.Find, Play.Shown
 * and Play.Text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneryTests
{
	/// <summary>
	/// The lookup runs on every access, so it returns the ship tagged Vehicle in whatever level is
	/// loaded at that moment.
	/// </summary>
	static Transform Ship => GameObject.FindGameObjectWithTag("Vehicle").transform;

	/// <summary>
	/// Only level 1 gets its help skipped. Other levels are entered with no click at all, so no
	/// first tap is sent here.
	/// </summary>
	static void Level(int level)
	{
		Play.Start();
		Play.IntoLevel(level);
		if (level == 1) Play.Do("click Helppage SkipMyHelp");
	}

	/// <summary>
	/// Each row pairs a level with its expected rain, snow and sky material name. For example,
	/// levels 9 and 10 both snow, but one uses LevelSky1 and the other LevelSky2.
	/// </summary>
	[Theory]
	[InlineData(1, false, false, "LevelSky1")]
	[InlineData(6, true, false, "LevelSky2")]
	[InlineData(9, false, true, "LevelSky1")]
	[InlineData(10, false, true, "LevelSky2")]
	public void G17_the_weather_and_the_sky_follow_the_level(int level, bool rain, bool snow, string sky)
	{
		Level(level);
		Play.Do("wait 1");
		Assert.Equal(rain, Play.Shown("Rain"));
		Assert.Equal(snow, Play.Shown("Snow"));
		Assert.Equal(sky, Play.Find("CraneCameraControl").GetComponent<Skybox>().material.name);
	}

	[Fact]
	public void G17_the_path_glows_on_its_first_piece_and_the_crew_talk_then_leave()
	{
		Level(2);
		Assert.True(Play.Shown("Path1"));
		Assert.False(Play.Shown("Path2"));
		Assert.False(Play.Shown("Path3"));
		// On entry the agent line is already set while the driver's text is empty. The reply
		// appears by 1 s, and by 4 s both lines are cleared and both pictures hidden.
		Assert.StartsWith("Hai..You have to pickup the crowd.", Play.Text("Agent_Text"));
		Assert.Equal("", Play.Text("Driver_Text"));
		Play.Do("wait 1");
		Assert.StartsWith("Ok..Boss..I will.", Play.Text("Driver_Text"));
		Play.Do("wait 3");
		Assert.Equal("", Play.Text("Agent_Text"));
		Assert.False(Play.Shown("DriverPic"));
		Assert.False(Play.Shown("AgentPic"));
	}

	[Fact]
	public void G17_the_airplanes_fly_their_path_dash_on_contact_and_the_toys_land()
	{
		Level(2);
		var plane = Play.Find("AiroplaneMove1").transform;
		Vector3 toy = Play.Find("PlaneToy1").transform.position;
		// Times are counted from the contact. At 14 s the plane is at its path end (800, 200, 700)
		// and the dash toy is at its local target. At 20 s the plane toy is away from its start,
		// and by 25 s it has landed back exactly there.
		Play.Do("enter Vehicle Airoplane1Dash", "wait 14");
		Assert.Equal(new Vector3(800, 200, 700), plane.position);
		Assert.Equal(new Vector3(-62, 6, 1263), Play.Find("DashToy1").transform.localPosition);
		Play.Do("wait 6");
		Assert.NotEqual(toy, Play.Find("PlaneToy1").transform.position);
		Play.Do("wait 5");
		Assert.Equal(toy, Play.Find("PlaneToy1").transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G17_the_water_scrolls_the_stars_spin_and_the_ship_bobs()
	{
		Level(2);
		var water = Play.Find("Water").GetComponent<MeshRenderer>().materials[0];
		var ring = Play.Find("Ring1").transform;
		var bobble = Play.Find("Bobble").transform;
		Assert.Equal("Vehicle", bobble.parent.tag);
		Vector2 offset = water.GetTextureOffset("_MainTex");
		Quaternion spin = ring.rotation;
		float y = bobble.position.y;
		// Half a second must move the main texture offset by more than 0.4 in x, which means a
		// scroll rate above 0.8 per second.
		Play.Do("wait 0.5");
		Assert.True(water.GetTextureOffset("_MainTex").x > offset.x + 0.4f);
		Assert.NotEqual(spin.eulerAngles, ring.rotation.eulerAngles);
		Assert.NotEqual(y, bobble.position.y);
	}

	[Fact]
	public void G17_the_ai_ship_stops_while_something_is_ahead_and_goes_on_when_clear()
	{
		Level(2);
		var ai = Play.Find("AIShip").transform;
		Vector3 start = ai.position;
		Play.Do("wait 0.5");
		Assert.True(ai.position.x > start.x + 2);
		// The AI ship travels in +x (checked just above), so the player ship is placed 30 units
		// ahead of it. The AI ship must then stay put and become kinematic. Moving the player back
		// to the spawn frees it again.
		Ship.position = ai.position + new Vector3(30, 0, 0);
		Play.Do("wait 0.1");
		Vector3 held = ai.position;
		Play.Do("wait 1");
		Assert.Equal(held, ai.position);
		Assert.True(ai.GetComponent<Rigidbody>().isKinematic);
		Ship.position = Scenes.Spawn;
		Play.Do("wait 1");
		Assert.True(ai.position.x > held.x + 2);
		Assert.False(ai.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void G17_the_drop_gate_opens_the_door_and_lets_the_passengers_off()
	{
		Level(2);
		Play.Do("enter Vehicle DropGate");
		// DoorCam replaces the crane camera as soon as the gate is entered. The door's y scale
		// reaches 0.76 by 0.3 s, and the crane camera returns by 11.3 s.
		Assert.True(Play.Shown("DoorCam"));
		Assert.False(Play.Shown("CraneCameraControl"));
		Play.Do("wait 0.3");
		Assert.Equal(new Vector3(1, 0.76f, 1), Play.Find("DoorSetup").transform.localScale);
		Assert.True(ShipResponse.ClimbUP);
		Play.Do("wait 11");
		Assert.True(Play.Shown("CraneCameraControl"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G1_a_level_past_20_asks_5_stars_and_gives_500_s()
	{
		// The pref a is set to 21 before the game starts, the same pref the win tests read as the
		// highest unlocked level. The first tap must then set a 500 s clock, against 180 s on
		// level 1.
		Play.Start(() => PlayerPrefs.SetInt("a", 21));
		Play.IntoLevel(21);
		Assert.Equal("TASK:Collect 5 Stars", Play.Text("TaskTest"));
		Play.Do("click Helppage On_Touch_Normal");
		Assert.Equal(500, TimeManager.guiTime);
	}
}
