/*
 * Plays level 1 and checks its core rules: spawning the level and ship, the help pages, stars from
 * rings, the gear lever, steering and borders, parking at the pickup and drop, winning with score
 * and unlock, failing for stars, time-out or a hit, resuming from a video, pausing, the camera,
 * the popups and the task panel. Helpers chain the usual steps. Level1 opens a level with the help
 * dismissed, Stars passes rings in order, PickUpAndDrop parks at both points, Win joins these two,
 * and Decline turns down the video offer to reach the fail page. Every expected number is tied to
 * the seconds waited before it.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	static Transform Ship => GameObject.FindGameObjectWithTag("Vehicle").transform;
	/// <summary>
	/// This property hides the UnityEngine.Camera type inside this class, so the name Camera means
	/// the crane camera's transform here.
	/// </summary>
	static Transform Camera => GameObject.Find("CraneCameraControl").transform;

	/// <summary>A level with the help closed and the controls in hand, as the first tap gives them.</summary>
	static void Level1(int level = 1)
	{
		Play.Start();
		Play.IntoLevel(level);
		// The tap is sent before the skip, as the start test's first tap that sets the 180 s
		// clock.
		Play.Do("click Helppage On_Touch_Normal", "click Helppage SkipMyHelp");
	}

	static void Stars(int count)
	{
		// Rings are passed as Ring1 up to Ring<count>. A count of 2 matches level 1's target of 2
		// stars.
		for (int i = 1; i <= count; i++) Play.Do("enter Vehicle Ring" + i);
	}

	/// <summary>The pickup, then both ends 1 s in the drop and the 5 s to the end of the level.</summary>
	static void PickUpAndDrop()
	{
		// The 10 s wait covers boarding, which the pickup test shows gives control back at 9.9 s
		// (1.1 + 5 + 3 + 0.8).
		Play.Do("enter ShipFront PickUp", "enter ShipBack PickUp", "wait 10", "stay ShipFront Drop", "stay ShipBack Drop", "wait 1.1", "wait 5");
	}

	/// <summary>
	/// The default of 2 stars is level 1's target. Other levels pass GameManager.targetRing
	/// instead.
	/// </summary>
	static void Win(int stars = 2)
	{
		Stars(stars);
		PickUpAndDrop();
	}

	static void Decline()
	{
		// The caller must have just failed, because the video offer has to be shown.
		// ShowLevelFailPage declines it, and the fail page is read after the 0.1 s wait.
		Assert.True(Play.Shown("WatchVideoPage"));
		Play.Do("click GameManager ShowLevelFailPage", "wait 0.1");
	}

	[Fact]
	public void G1_start_spawns_the_chosen_level_and_ship_with_its_task_and_help()
	{
		Play.Start();
		Play.IntoLevel(1);
		Assert.True(Play.Shown("Level1(Clone)"));
		// The level appears as a clone. No object named plain Level1 is shown.
		Assert.False(Play.Shown("Level1"));
		var ship = GameObject.FindGameObjectWithTag("Vehicle");
		Assert.Equal("Ship1(Clone)", ship.name);
		Assert.Equal(Scenes.Spawn, ship.transform.position);
		Assert.Equal("TASK:Collect 2 Stars", Play.Text("TaskTest"));
		Assert.Equal("0/2", Play.Text("TargetText"));
		Assert.True(Play.Find("Play_BGS").GetComponent<AudioSource>().isPlaying);
		// Before the first tap, time is frozen at timeScale 0 and the warning is up.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shown("WarningSet"));
		Assert.False(Play.Shown("Ratepopup"));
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
		// After a hit before any ring, the resume must put the ship back at Scenes.Spawn and free
		// the AI ship from its kinematic hold.
		Play.Do("click GameManager lvlstartvideo");
		Assert.Equal(Scenes.Spawn, Ship.position);
		Assert.False(Play.Shown("WatchVideoPage"));
		Assert.False(Play.Find("AIShip").GetComponent<Rigidbody>().isKinematic);
		Play.Do("slider GearBox 0", "wait 1");
		Assert.True(Ship.position.z > Scenes.Spawn.z + 5, Ship.position.ToString());
		// Waiting 181 s outlasts the clock left after the resume, so the second offer must be for
		// a time-out.
		Play.Do("wait 181");
		Decline();
		Assert.Equal("Sorry! Time-Out", Play.Text("MatterReason"));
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
		// A dot product of at most 0.9 means the camera's direction from the ship turned by at
		// least about 26 degrees during the 2 s after the hit.
		Assert.InRange(Vector3.Dot(before.normalized, after.normalized), -1f, 0.9f);
		Play.Do("click GameManager lvlstartvideo", "wait 4");
		Vector3 behind = Camera.position - Ship.position;
		// Four seconds after the resume, the camera must be more than 15 units behind the ship in
		// z and within 2 units of it in x.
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
		// By 5.1 s after the win page the game is frozen, and each button must still work at
		// timeScale 0.
		Play.Do("wait 5.1");
		Assert.Equal(0, Time.timeScale);
		Play.Do("click GameManager " + button, "wait 4");
		Assert.Equal(scene, Host.LoadedScene);
		Assert.True(Play.Shown(shown));
		Assert.False(Play.Shown("LevelCompletePage"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G13_a_restart_after_a_fail_starts_the_ship_afloat_and_free_to_reverse()
	{
		Level1();
		// The chain fails the game with the back end on Border1, restarts, taps and drives
		// forward. The ship must then move more than 3 in z, and reverse must give -0.5. The gear
		// test shows reverse reads 0 while ShipBack touches a border, so this checks the restart
		// clears that contact.
		Play.Do("enter ShipBack Border1", "enter Vehicle AIShip", "click GameManager RestartLevel", "wait 4", "click Helppage On_Touch_Normal", "slider GearBox 0", "wait 1");
		Assert.True(Ship.position.z > Scenes.Spawn.z + 3, Ship.position.ToString());
		Play.Do("slider GearBox 3", "wait 0.1");
		Assert.Equal(-0.5f, ShipController.mSpeed);
	}

	[Fact]
	public void G2_taps_walk_through_the_help_and_the_fourth_closes_it()
	{
		Play.Start();
		Play.IntoLevel(1);
		Assert.Equal("Drive the Ship to the port within the time limit.", Play.Text("MaterInst"));
		Play.Do("click Helppage On_Touch_Normal");
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameManager.Is_GameStart);
		Assert.False(Play.Shown("WarningSet"));
		// The steering hand appears between 2.9 and 3.1 s after the second tap.
		Play.Do("click Helppage On_Touch_Normal", "wait 2.9");
		Assert.False(Play.Shown("Hand_Ster"));
		Play.Do("wait 0.2");
		Assert.True(Play.Shown("Hand_Ster"));
		Assert.Equal("Use wheel to turn ship.", Play.Text("MaterInst"));
		Play.Do("click Helppage On_Touch_Normal", "wait 3.1");
		Assert.True(Play.Shown("Hand_Slid"));
		Assert.Equal("Tap and drag to change Camera View.", Play.Text("MaterInst"));
		// The fourth tap closes the help.
		Play.Do("click Helppage On_Touch_Normal");
		Assert.False(Play.Shown("Helppage"));
	}

	[Fact]
	public void G2_skipping_the_help_closes_it_and_resumes_time_and_other_levels_start_without_it()
	{
		Play.Start();
		Play.IntoLevel(1);
		Play.Do("click Helppage SkipMyHelp");
		Assert.False(Play.Shown("Helppage"));
		Assert.Equal(1, Time.timeScale);

		// A second start in the same test goes into level 2. There the game runs at timeScale 1
		// with no warning and no tap.
		Play.Start();
		Play.IntoLevel(2);
		Play.Do("wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Shown("WarningSet"));
	}

	[Fact]
	public void G3_each_ring_gives_one_star_once_and_vanishes()
	{
		Level1();
		Play.Do("enter Vehicle Ring1");
		Assert.Equal("1/2", Play.Text("TargetText"));
		Assert.Equal("Star", Play.Find("Ring1").tag);
		Assert.True(Play.Find("Star_BGS").GetComponent<AudioSource>().isPlaying);
		// Entering Ring1 again adds no star. The ring stays findable at 1.9 s and is gone by 2.1
		// s.
		Play.Do("enter Vehicle Ring1", "wait 1.9");
		Assert.Equal("1/2", Play.Text("TargetText"));
		Assert.NotNull(GameObject.Find("Ring1"));
		Assert.False(GameManager.AllStarsCollected);
		Play.Do("wait 0.2", "enter Vehicle Ring2");
		Assert.Null(GameObject.Find("Ring1"));
		Assert.Equal("2/2", Play.Text("TargetText"));
		Assert.True(GameManager.AllStarsCollected);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G4_the_gears_set_the_throttle_and_reverse_and_borders_stop_the_ship()
	{
		Level1();
		var control = Ship.GetComponent<ShipController>();
		float z = Ship.position.z;
		// Gear 0 sets input.y to 0.6 and gear 1 sets it to 0.3. Gear 2 holds the ship still, and
		// gear 3 gives mSpeed -0.5 with the back view shown.
		Play.Do("slider GearBox 0", "wait 0.5");
		Assert.Equal(0.6f, control.input.y);
		Assert.True(Ship.position.z > z + 2);
		Play.Do("slider GearBox 1", "wait 0.1");
		Assert.Equal(0.3f, control.input.y);
		Play.Do("slider GearBox 2", "wait 0.1");
		z = Ship.position.z;
		Play.Do("wait 0.5");
		Assert.Equal(z, Ship.position.z);
		Play.Do("slider GearBox 3", "wait 0.5");
		Assert.Equal(-0.5f, ShipController.mSpeed);
		Assert.True(Ship.position.z < z - 1);
		Assert.True(Play.Shown("CameraBackView"));
		Assert.True(Play.Shown("BackWindow"));
		// Releasing the lever sets the slider back to 2, the standstill gear, and drops the back
		// view.
		Play.Do("release GearBox", "wait 0.1");
		Assert.Equal(2f, Play.Find("GearBox").GetComponent<UnityEngine.UI.Slider>().value);
		Assert.False(Play.Shown("CameraBackView"));

		// While ShipFront touches Border1 the ship cannot advance, and once it leaves the border
		// the ship moves more than 2 in 0.5 s.
		Play.Do("slider GearBox 0", "enter ShipFront Border1", "wait 0.1");
		z = Ship.position.z;
		Play.Do("wait 0.5");
		Assert.Equal(z, Ship.position.z);
		Play.Do("exit ShipFront Border1", "wait 0.5");
		Assert.True(Ship.position.z > z + 2);
		// While ShipBack touches Border1, reverse reads 0. It becomes -0.5 again after the exit.
		Play.Do("enter ShipBack Border1", "slider GearBox 3", "wait 0.1");
		Assert.Equal(0f, ShipController.mSpeed);
		Play.Do("exit ShipBack Border1", "wait 0.1");
		Assert.Equal(-0.5f, ShipController.mSpeed);
	}

	[Fact]
	public void G5_the_steering_axis_turns_the_moving_ship()
	{
		Level1();
		// One second of full right axis at gear 0 turns the ship to between 30 and 50 degrees of
		// yaw and moves it more than 1 in +x. Releasing the axis keeps the heading in that range.
		Play.Do("slider GearBox 0", "axis Horizontal 1", "wait 1");
		Assert.InRange(Ship.eulerAngles.y, 30f, 50f);
		Assert.True(Ship.position.x > Scenes.Spawn.x + 1);
		Play.Do("axis Horizontal 0", "wait 1");
		Assert.InRange(Ship.eulerAngles.y, 30f, 50f);
	}

	[Fact]
	public void G6_parking_both_ends_at_the_pickup_boards_the_passengers_and_gives_control_back()
	{
		Level1();
		var body = Ship.GetComponent<Rigidbody>();
		// Only the second end in the pickup makes the body kinematic, hides the steering and
		// switches off the pickup's collider.
		Play.Do("enter ShipFront PickUp");
		Assert.False(body.isKinematic);
		Play.Do("enter ShipBack PickUp");
		Assert.True(body.isKinematic);
		Assert.False(Play.Shown("Steering"));
		Assert.False(Play.Find("PickUp").GetComponent<BoxCollider>().enabled);
		Assert.True(Play.Shown("DoorCam"));
		Play.Do("wait 1.1");
		// At 1.1 s the camera is in view 4 and Passenger1 is parented to the ship. By 6.1 s the
		// passenger is hidden, at 9.1 s the steering is still hidden, and by 9.9 s control is
		// back.
		Assert.Equal(4, CameraFollow.camviewvalue);
		Assert.Equal(Ship, Play.Find("Passenger1").transform.parent);
		Play.Do("wait 5");
		Assert.False(Play.Find("Passenger1").activeSelf);
		Play.Do("wait 3");
		Assert.False(Play.Shown("Steering"));
		Play.Do("wait 0.8");
		Assert.False(body.isKinematic);
		Assert.True(Play.Shown("Steering"));
		Assert.True(Play.Shown("CraneCameraControl"));
		Assert.False(Play.Shown("DoorCam"));
		// The clock still reads 180 after 9.9 s of boarding, so it does not run during boarding.
		Assert.Equal(180, TimeManager.guiTime, 0);
		Assert.Equal("\n1.Use Lever to move Ship forward/backward.", Play.Text("MaterInst"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G7_a_drop_with_all_stars_wins_scores_pays_and_unlocks_the_next_level()
	{
		Level1();
		Stars(2);
		// The drop is stayed in three times, yet the output must hold exactly one pickup message.
		string said = Play.Do("enter ShipFront PickUp", "enter ShipBack PickUp", "wait 10", "stay ShipFront Drop", "stay ShipBack Drop", "stay ShipBack Drop", "wait 2.1");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(said, "PickUp One Completed"));
		Assert.True(Play.Find("Passenger1").activeSelf);
		// The complete page is absent at 5.9 s (2.1 + 3.8) and present at 6.2 s.
		Play.Do("wait 3.8");
		Assert.False(Play.Shown("LevelCompletePage"));
		Play.Do("wait 0.3");
		Assert.True(Play.Shown("LevelCompletePage"));
		// Level score 1000 plus bonus 500 gives the total of 1500. The cash is 1000, and the
		// unlock pref a rises from 1 to 2.
		Assert.Equal(1500, PlayerPrefs.GetInt("SHIPSIMULATOR"));
		Assert.Equal(1000, PlayerPrefs.GetInt("CoinsHave"));
		Assert.Equal(2, PlayerPrefs.GetInt("a"));
		Assert.Equal("1000", Play.Text("LevelScore_V"));
		Assert.Equal("1500", Play.Text("TotalScore_V"));
		Assert.Equal("500", Play.Text("BonusScore_V"));
		Assert.Equal("1000", Play.Text("Added_Cash"));
		Assert.Equal("1000", Play.Text("Cash_Avail"));
		Assert.Equal(1500, PlayGameServicesHandler.Instance.bestScore);
		Assert.False(Play.Shown("Controls_UI"));
		Assert.True(Play.Find("LC_BGS").GetComponent<AudioSource>().isPlaying);
		// A hit after the win brings no video offer. Time still runs at 4.6 s and stops by 5.1 s.
		Play.Do("enter Vehicle AIShip", "wait 4.6");
		Assert.False(Play.Shown("WatchVideoPage"));
		Assert.Equal(1, Time.timeScale);
		Play.Do("wait 0.5");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Find("Passenger1").activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(1, 1, 2)]
	[InlineData(1, 5, 5)]
	[InlineData(20, 20, 20)]
	public void G7_a_win_unlocks_one_more_level_only_from_the_highest_and_never_past_20(int level, int open, int unlocked)
	{
		Play.Start(() => PlayerPrefs.SetInt("a", open));
		Play.IntoLevel(level);
		Play.Do("click Helppage On_Touch_Normal", "click Helppage SkipMyHelp");
		Win(GameManager.targetRing);
		Assert.True(Play.Shown("LevelCompletePage"));
		Assert.Equal(unlocked, PlayerPrefs.GetInt("a"));
	}

	[Fact]
	public void G7_leaving_the_drop_within_the_second_cancels_the_park()
	{
		Level1();
		Stars(2);
		Play.Do("enter ShipFront PickUp", "enter ShipBack PickUp", "wait 10", "stay ShipFront Drop", "stay ShipBack Drop");
		// The bar is full the moment both ends stay. Leaving after 0.5 s keeps Drop in the scene,
		// and no page appears within 7 s.
		Assert.Equal(1f, Play.Find("ProgressBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
		Play.Do("wait 0.5", "exit ShipBack Drop", "wait 7");
		Assert.NotNull(Play.Find("Drop"));
		Assert.False(Play.Shown("LevelCompletePage"));
		Assert.False(Play.Shown("WatchVideoPage"));
	}

	[Fact]
	public void G8_a_drop_without_all_stars_fails_for_the_stars()
	{
		Level1();
		Stars(1);
		PickUpAndDrop();
		Assert.False(Play.Shown("LevelCompletePage"));
		Decline();
		Assert.True(Play.Shown("LevelFailPage"));
		Assert.Equal("You did not collect all the stars!", Play.Text("MatterReason"));
		// Four seconds after the fail page, OnStartText gives the star reason.
		Play.Do("wait 4");
		Assert.Equal("All Stars are not Collected!", Play.Text("OnStartText"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void G9_the_countdown_counts_down_times_out_and_a_resume_gives_30_s()
	{
		Level1();
		Play.Do("wait 0.5");
		// At 179.5 s left the clock reads 02:59, so the shown seconds are cut down, not rounded.
		Assert.Equal("02:59", TimeManager.text);
		Play.Do("touch began 500 300");
		// The drag steps take 50 × 0.02 = 1 s, so with the first 0.5 s the clock must read 178.5.
		// This shows the drag does not stop the clock.
		for (int i = 1; i < 50; i++) Play.Do("wait 0.02", "touch moved 500 " + (300 + i));
		Play.Do("touch ended 500 350", "wait 0.02");
		Assert.Equal(178.5f, TimeManager.guiTime, 0.05f);
		// At 179.5 s elapsed there is no offer yet. At 180.5 s the time is out.
		Play.Do("wait 178");
		Assert.False(Play.Shown("WatchVideoPage"));
		Play.Do("wait 1");
		Assert.True(TimeManager.timerfalse);
		Decline();
		Assert.Equal("Sorry! Time-Out", Play.Text("MatterReason"));
		// A resume after a time-out sets 30 s, which reads 00:29 after 0.9 s.
		Play.Do("click GameManager lvlstartvideo");
		Assert.Equal(30, TimeManager.guiTime);
		Play.Do("wait 0.9");
		Assert.Equal("00:29", TimeManager.text);
	}

	[Fact]
	public void G10_hitting_the_ai_ship_holds_it_and_fails_for_the_hit()
	{
		Level1();
		Play.Do("enter Vehicle AIShip");
		Assert.True(Play.Find("AIShip").GetComponent<Rigidbody>().isKinematic);
		Assert.True(Trig_LC.IsHit);
		Decline();
		Assert.Equal("Do not hit ships and other objects!", Play.Text("MatterReason"));
		Play.Do("wait 4");
		Assert.Equal("Avoid Hitting Opponent Ships!", Play.Text("OnStartText"));
	}

	[Fact]
	public void G11_a_resume_after_a_ring_puts_the_ship_back_at_that_ring_and_restarts_the_camera()
	{
		Level1();
		// Turning for 1 s and then passing Ring1 marks that spot. After a hit and resume, the ship
		// must be back at that position and heading, the crane camera must return within 0.12 s
		// and the clock must read 180.
		Play.Do("slider GearBox 0", "axis Horizontal 1", "wait 1", "axis Horizontal 0", "enter Vehicle Ring1");
		Vector3 at = Ship.position;
		Quaternion turned = Ship.rotation;
		Play.Do("wait 2", "enter Vehicle AIShip", "click GameManager lvlstartvideo");
		Assert.Equal(at, Ship.position);
		Assert.Equal(turned.eulerAngles, Ship.rotation.eulerAngles);
		Assert.False(Play.Shown("CraneCameraControl"));
		Play.Do("wait 0.12");
		Assert.True(Play.Shown("CraneCameraControl"));
		Assert.True(Play.Shown("Controls_UI"));
		Assert.Equal(180, TimeManager.guiTime, 0);
	}

	[Fact]
	public void G12_pause_stops_the_ship_and_the_clock_and_resume_brings_the_controls_back()
	{
		Level1();
		Play.Do("slider GearBox 0", "wait 1", "click GameManager PauseCome");
		Assert.True(Play.Shown("Pause_UI"));
		Assert.False(Play.Shown("Controls_UI"));
		float z = Ship.position.z, time = TimeManager.guiTime;
		// During 2 s of pause neither the ship's z nor the clock changes. After PauseGo and 1 s
		// the ship has moved more than 2.
		Play.Do("wait 2");
		Assert.Equal(z, Ship.position.z);
		Assert.Equal(time, TimeManager.guiTime);
		Play.Do("click GameManager PauseGo", "wait 1");
		Assert.False(Play.Shown("Pause_UI"));
		Assert.True(Play.Shown("Controls_UI"));
		Assert.True(GameManager.Is_GameStart);
		Assert.True(Ship.position.z > z + 2);
	}

	[Fact]
	public void G14_the_camera_follows_the_ship_and_a_drag_inside_its_box_turns_and_lowers_it()
	{
		Level1();
		var crane = Camera.GetComponent<CraneCameraControl>();
		Play.Do("slider GearBox 0", "wait 3");
		Vector3 behind = Camera.position - Ship.position;
		Assert.True(behind.z < -15 && Mathf.Abs(behind.x) < 1, behind.ToString());
		// A drag starting at x 100 leaves the offset at 0 and the height at 6. A drag starting at
		// x 500 turns the offset below -10, lowers the height and moves the camera to the ship's
		// -x side.
		Play.Do("touch began 100 300", "wait 0.02", "touch moved 200 400", "wait 0.02", "touch ended 200 400", "wait 0.02");
		Assert.Equal(0f, crane.rotationOffSet.y);
		Assert.Equal(6f, crane.height);
		Play.Do("touch began 500 300", "wait 0.02", "touch moved 530 320", "wait 0.02", "touch ended 530 320", "wait 1");
		Assert.True(crane.rotationOffSet.y < -10, crane.rotationOffSet.ToString());
		Assert.True(crane.height < 6);
		behind = Camera.position - Ship.position;
		Assert.True(behind.x < -1, behind.ToString());
	}

	[Fact]
	public void G15_the_popups_open_and_close_and_the_pilot_is_hidden_outside_the_pilot_view()
	{
		Level1();
		Play.Do("click GameManager AsksharePopUp");
		Assert.True(Play.Shown("FBSharePopup"));
		Play.Do("click GameManager HideFbShare", "click GameManager RemoveRateUs");
		Assert.False(Play.Shown("FBSharePopup"));
		Assert.False(Play.Shown("Ratepopup"));
		Assert.Contains("Fb Share Here", Play.Do("click GameManager ShareClick"));
		Assert.False(Play.Shown("SharePopUp"));
		Assert.True(Play.Shown("Pilot"));
		Play.Do("click GameManager CheckDriver");
		Assert.False(Play.Shown("Pilot"));

		Win();
		// The coins set after the win show only after ShareCoins and 1.1 s. Until then Cash_Avail
		// keeps the win's 1000.
		PlayerPrefs.SetInt("CoinsHave", 1234);
		Play.Do("click GameManager ShareCoins");
		Assert.Equal("1000", Play.Text("Cash_Avail"));
		Play.Do("wait 1.1");
		Assert.Equal("1234", Play.Text("Cash_Avail"));
	}

	[Fact]
	public void G16_the_task_panel_slides_in_and_out()
	{
		Level1();
		var board = Play.Find("Board").transform;
		// The board moves between y 610 (out) and 330 (in) within 0.6 s per click. ShowTarget
		// brings it in, and it is still in at 7.6 s and out again by 13.1 s.
		Play.Do("click TaskDisplayer ShowPanel", "wait 0.6");
		Assert.Equal(330f, board.localPosition.y, 1);
		Play.Do("click TaskDisplayer ShowPanel", "wait 0.6");
		Assert.Equal(610f, board.localPosition.y, 1);
		Play.Do("click TaskDisplayer ShowTarget", "wait 7.6");
		Assert.Equal(330f, board.localPosition.y, 1);
		Play.Do("wait 5.5");
		Assert.Equal(610f, board.localPosition.y, 1);
	}
}
