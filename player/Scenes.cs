// The player's scene builders: the objects each scene's scripts find by name or tag, and the fields
// that the engine's inspector would fill. Art is left out; materials and sprites are blank.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder creates one scene's objects from nothing and wires the fields scripts expect;
/// Register hands them to Host by scene name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Reference point for the level layout: Level places rings, path pieces, passengers and
	/// borders from its x, y and z, and the crane camera and Airoplane1Dash reuse its x.
	/// </summary>
	public static readonly Vector3 Spawn = new Vector3(631.5f, 123.4f, 151.6f);

	public static void Register()
	{
		// These names are what Host.Load receives; Commands.Start loads "MenuScene", so that name
		// must stay registered.
		Host.RegisterScene("MenuScene", Menu);
		Host.RegisterScene("Loading", Loading);
		Host.RegisterScene("ShipSelect", ShipSelect);
		Host.RegisterScene("AllLevels", AllLevels);
	}

	/// <summary>
	/// Parent is set first, then tag, then active state; with active false the object is made and
	/// then switched off, so its children are inactive in the hierarchy too.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Sets the local position, so under a parent it is an offset from that parent; it returns the
	/// object so calls can chain after Obj.
	/// </summary>
	static GameObject At(this GameObject g, float x, float y, float z)
	{
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();
	static Image Img(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Image>();
	static AudioSource Sound(string name) => Obj(name).AddComponent<AudioSource>();
	/// <summary>
	/// Names are numbered from 1: Many("Store_Btn", 3, p) makes Store_Btn1, Store_Btn2 and
	/// Store_Btn3 under p.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent) =>
		Enumerable.Range(1, count).Select(i => Obj(name + i, parent)).ToArray();
	static Text[] Labels(string name, int count, GameObject parent) =>
		Enumerable.Range(1, count).Select(i => Label(name + i, parent)).ToArray();
	static Material[] Materials(string name, int count) =>
		Enumerable.Range(1, count).Select(i => new Material(name + i)).ToArray();

	// A private [SerializeField] field, as the inspector fills it.
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

	/// <summary>
	/// Called by Menu, ShipSelect and AllLevels, so each of those scenes builds its own AdsManager
	/// and PlayGameServicesHandler, and their Awake points Instance at the newest one.
	/// </summary>
	static void Services()
	{
		var ads = Obj("AdsManager").AddComponent<AdsManager>();
		// Each Product gets only its id, in this order.
		ads.productIds = new[] { "coins_small", "coins_large", "unlock_all" }.Select(id => new AdsManager.Product { id = id }).ToArray();
		ads.promoCoins = 5000;
		ads.isPromoEnabled = true;
		ads.levelCompleteAdDelay = 1;
		ads.levelFailAdDelay = 1;
		// The amount that a Coins rewarded video passes to StoreManager.AddCash.
		ads.rewardCoins = 500;
		Obj("PlayGameServicesHandler").AddComponent<PlayGameServicesHandler>();
	}

	static void Menu()
	{
		Services();
		Obj("FacebookHandler").AddComponent<FacebookHandler>();
		Sound("PreMenu_BGS");
		Sound("Menu_BGS");
		var canvas = Obj("Canvas");

		var mm = Obj("MenuManager").AddComponent<MenuManager>();
		mm.totalscoretext = Label("totalscoretext", canvas);
		mm.menu_Bg = Img("menu_Bg", canvas);
		mm.Menu_Setup = Obj("Menu_Setup", canvas);
		mm.LvlSel_Setup = Obj("LvlSel_Setup", canvas);
		mm.Sett_Setup = Obj("Sett_Setup", canvas);
		mm.Store_Setup = Obj("Store_Setup", canvas);
		mm.DailyBonusPage = Obj("DailyBonusPage", canvas);
		mm.FreeCoinsPage = Obj("FreeCoinsPage", canvas);
		// Menuu_Btn1 to Menuu_Btn6 hang under Menu_Setup, so toggling Menu_Setup toggles them all;
		// the other button groups follow the same pattern under their pages.
		mm.Menuu_Btns = Many("Menuu_Btn", 6, mm.Menu_Setup);
		mm.LevelSel_Btns = Many("LevelSel_Btn", 4, mm.LvlSel_Setup);
		mm.Sett_Btns = Many("Sett_Btn", 8, mm.Sett_Setup);
		mm.Store_Btns = Many("Store_Btn", 3, mm.Store_Setup);
		// Starts 800 units below its parent's origin.
		mm.StoreContent = Obj("StoreContent", mm.Store_Setup).At(0, -800, 0);
		mm.Text_InApBtn = Labels("Text_InApBtn", 3, mm.Store_Setup);
		// Index 0 is the on sprite and index 1 the off sprite, so the order matters to anything
		// that indexes this array.
		mm.OnOff_Btns = new[] { new Sprite("SoundOn"), new Sprite("SoundOff") };
		mm.Btn_Sound = Img("Btn_Sound", mm.Sett_Setup);
		mm.playGamesSignInText = Label("playGamesSignInText", mm.Sett_Setup);

		var ls = Obj("LevelSelectionManager").AddComponent<LevelSelectionManager>();
		ls.Levelsobj = Obj("Levels", mm.LvlSel_Setup);
		// Twenty buttons, Level1 to Level20, each with a Text child named Levelnumber and a child
		// named Lock, all in the same shape.
		for (int i = 1; i <= 20; i++)
		{
			var button = Obj("Level" + i, ls.Levelsobj);
			Label("Levelnumber", button);
			Obj("Lock", button);
		}
		ls.Swipe_BS = Sound("Swipe_BS");
		ls.Play_btn = Obj("Play_btn", mm.LvlSel_Setup);

		var name = Obj("NameFeild").AddComponent<NameFeild>();
		name.Name = Label("Name", mm.Menu_Setup);
		name.NameMain = Label("NameMain", mm.Sett_Setup);
		Obj("BtnAct_AdsRelated").AddComponent<BtnAct_AdsRelated>();

		var ship = Obj("MenuShipAnim", tag: "Vehicle");
		ship.AddComponent<MenuShipAnim>();
		// Tagged MainCamera and placed at (0, 6, -25); the three marker objects below give
		// MenuCamAnim its target positions.
		var cam = Obj("MenuCamAnim", tag: "MainCamera").At(0, 6, -25);
		cam.AddComponent<Camera>();
		cam.AddComponent<Skybox>();
		var anim = cam.AddComponent<MenuCamAnim>();
		anim.FirstCamPos = Obj("FirstCamPos").At(0, 4, -18);
		anim.SecCamPos = Obj("SecCamPos").At(12, 6, -20);
		anim.SettCamPos = Obj("SettCamPos").At(-12, 8, -16);
		// Four sky materials, MenuSky1 to MenuSky4.
		cam.AddComponent<changeskibox>().themes = Materials("MenuSky", 4);
		var follow = Obj("MenuCamForShip").AddComponent<MenuCamForShip>();
		follow.target = ship.transform;
	}

	/// <summary>
	/// LoadGameScript's fields are set by name through reflection; if a name does not match,
	/// GetField returns null and SetValue throws a NullReferenceException.
	/// </summary>
	static void Loading()
	{
		var loading = Obj("LoadGameScript").AddComponent<LoadGameScript>();
		Set(loading, "_loadingText", Label("LoadingText"));
		Set(loading, "_ProgressBar", new Material("ProgressBar"));
	}

	static void ShipSelect()
	{
		Services();
		var cam = Obj("CamForTS", tag: "MainCamera").At(0, 5, -20);
		cam.AddComponent<Camera>();
		var camForTs = cam.AddComponent<CamForTS>();
		var canvas = Obj("Canvas");
		var ss = Obj("ShipSelectionManager").AddComponent<ShipSelectionManager>();
		// Ship i sits at x = 40 × (i − 1), so Ship1 is at 0 and Ship10 at 360.
		ss.mg_truckArray = Enumerable.Range(1, 10).Select(i => Obj("Ship" + i).At(40 * (i - 1), 0, 0)).ToArray();
		foreach (var ship in ss.mg_truckArray) ship.AddComponent<shipanim>();
		// Camera spot i matches ship i's x with y 5 and z -20, the camera's own start; so Ship3 at
		// x 80 pairs with CamPosition3 at (80, 5, -20), which CamForTS.At_FirstTruck(2) reaches in
		// 0.5 s.
		camForTs.CamPositions = Enumerable.Range(1, 10).Select(i => Obj("CamPosition" + i).At(40 * (i - 1), 5, -20).transform).ToArray();
		ss.mtext_locks = Label("mtext_locks", canvas);
		ss.Cash_Avail = Label("Cash_Avail", canvas);
		ss.ShipsName = Label("ShipsName", canvas);
		ss.FbShare_PopUp = Obj("FbShare_PopUp", canvas);
		ss.Btn_Next = Img("Btn_Next", canvas);
		ss.Btn_Prev = Img("Btn_Prev", canvas);
		ss.Btn_Play = Img("Btn_Play", canvas);
		ss.Btn_UnlockShips = Obj("Btn_UnlockShips", canvas);
		ss.Btn_FbConnect = Img("Btn_FbConnect", canvas);
		// Index 0 is the Play sprite and index 1 the Buy sprite.
		ss.Btn_Buy = new[] { new Sprite("Play"), new Sprite("Buy") };
		ss.Store_Setup = Obj("Store_Setup", canvas);
		ss.Store_Btns = Many("Store_Btn", 3, ss.Store_Setup);
		ss.Text_InApBtn = Labels("Text_InApBtn", 3, ss.Store_Setup);
		ss.ShareCost_text = Label("ShareCost_text", canvas);
		ss.videoBtn = Img("videoBtn", canvas);
		ss.videoLocked = new Sprite("VideoLocked");
		ss.videoUnlocked = new Sprite("VideoUnlocked");
		ss.videoCountTxt = Label("videoCountTxt", canvas);
	}

	static void AllLevels()
	{
		var gm = Obj("GameManager").AddComponent<GameManager>();
		var templates = Obj("LevelTemplates");
		// Twenty level templates under LevelTemplates, each built inactive by Level.
		gm.Levels = Enumerable.Range(1, 20).Select(i => Level(i, templates)).ToArray();
		// Select passes 1 to 10 as the ship number.
		gm.prefab_Ship = Enumerable.Range(1, 10).Select(Ship).ToArray();
		Host.AddResource("Yellow_Stars", new GameObject("Yellow_Stars"));

		var canvas = Obj("Canvas");
		gm.Controls_UI = Obj("Controls_UI", canvas);
		var gear = Obj("GearBox", gm.Controls_UI, "GearBox");
		// The gear slider starts at 2, and ResetValue is added after the Slider on the same
		// object.
		gear.AddComponent<Slider>().value = 2;
		gear.AddComponent<ResetValue>();
		gm.mySteer_Slider = new[] { Obj("Steering", gm.Controls_UI) };
		gm.TaskDisplay_UI = Obj("TaskDisplay_UI", canvas).At(0, -350, 0);
		gm.TaskTest = Label("TaskTest", gm.TaskDisplay_UI);
		gm.TargetText = Label("TargetText", gm.TaskDisplay_UI);
		gm.Pause_UI = Obj("Pause_UI", canvas);
		Many("Pause_Btn", 2, gm.Pause_UI);
		gm.SharePopUp = Obj("SharePopUp", canvas);
		gm.ShareText = Label("ShareText", gm.SharePopUp);
		// Ratepopup and FBSharePopup start hidden; the other pages start active.
		gm.Ratepopup = Obj("Ratepopup", canvas, active: false);
		gm.ratetext = Label("ratetext", gm.Ratepopup);
		gm.FBSharePopup = Obj("FBSharePopup", canvas, active: false);
		gm.WatchVideoPage = Obj("WatchVideoPage", canvas);
		gm.AtBallEffect = new[] { Obj("AtBallEffect") };

		var complete = Obj("LevelCompletePage", canvas).AddComponent<LevelCompletePage>();
		gm.LevelComplete_UI = complete.gameObject;
		complete.LevelScore_V = Label("LevelScore_V", complete.gameObject);
		complete.BonusScore_V = Label("BonusScore_V", complete.gameObject);
		complete.TotalScore_V = Label("TotalScore_V", complete.gameObject);
		complete.Cash_Avail = Label("Cash_Avail", complete.gameObject);
		complete.Added_Cash = Label("Added_Cash", complete.gameObject);
		// Buttons in the order Menu, Restart, Next.
		complete.Btns = new[] { "LC_Menu", "LC_Restart", "LC_Next" }.Select(n => Obj(n, complete.gameObject)).ToArray();
		// A single title, named LC_Title1.
		complete.Panel_Tit = Many("LC_Title", 1, complete.gameObject);
		// The score objects are the same three label objects set just above, not new ones.
		complete.Score_value = new[] { complete.LevelScore_V.gameObject, complete.BonusScore_V.gameObject, complete.TotalScore_V.gameObject };

		var fail = Obj("LevelFailPage", canvas).AddComponent<LevelFailPage>();
		gm.LevelFail_UI = fail.gameObject;
		fail.MatterReason = Label("MatterReason", fail.gameObject);
		fail.Btns = new[] { "LF_Menu", "LF_Restart" }.Select(n => Obj(n, fail.gameObject)).ToArray();
		fail.Panel_Tit = Many("LF_Title", 1, fail.gameObject);
		// The Text is added before OnStartText on the same object.
		var typed = Obj("OnStartText", fail.gameObject);
		typed.AddComponent<Text>();
		var onStart = typed.AddComponent<OnStartText>();
		onStart.Startdelay = 0.5f;

		var ts = Obj("TimeManager").AddComponent<TimeManager>();
		ts.TimeSkin = new GUISkin();
		var gs = Obj("GearSystem").AddComponent<GearSystem>();
		gs.BackWindow = Obj("BackWindow", canvas);
		Obj("CameraBackView").AddComponent<Camera>();

		// Same x as Spawn, 6.6 above it and 21.6 behind it on z.
		var cam = Obj("CraneCameraControl", tag: "MainCamera").At(631.5f, 130, 130);
		cam.AddComponent<Camera>();
		cam.AddComponent<Skybox>();
		var crane = cam.AddComponent<CraneCameraControl>();
		crane.distance = 20;
		crane.height = 6;
		crane.rotationDamping = 3;
		crane.heightDamping = 2;
		cam.AddComponent<skibokschange>().themes = Materials("LevelSky", 3);
		// GameManager and CameViewManager share this one camera object; DoorCam starts inactive,
		// and DoorOpenCam and DoorCloseCam swap which of the two is active.
		gm.Cam = cam;
		var views = Obj("CameViewManager").AddComponent<CameViewManager>();
		views.MainCam = cam;
		views.DoorCam = Obj("DoorCam", active: false);
		views.DoorCam.AddComponent<Camera>();

		var help = Obj("Helppage", canvas).AddComponent<Helppage>();
		help.Hand_Ster = Obj("Hand_Ster", help.gameObject);
		help.Hand_Slid = Obj("Hand_Slid", help.gameObject);
		help.WarningSet = Obj("WarningSet", help.gameObject);
		help.MaterInst = Label("MaterInst", help.WarningSet);

		Obj("PassengersInOut").AddComponent<PassengersInOut>();
		var task = Obj("TaskDisplayer").AddComponent<TaskDisplayer>();
		// Placed 610 units above the canvas origin.
		task.Board = Obj("Board", canvas).At(0, 610, 0);
		task.MyAdventure = Label("MyAdventure", task.Board);
		Obj("InfoPlayerSuggest").AddComponent<InfoPlayerSuggest>();
		Obj("DriverPic", canvas);
		Obj("AgentPic", canvas);
		Label("Driver_Text", canvas);
		Label("Agent_Text", canvas);

		var effects = Obj("EffectsInLevel");
		Obj("Rain", effects);
		Obj("Snow", effects);
		effects.AddComponent<EffectsInLevel>();
		Obj("PathGlowOn").AddComponent<PathGlowOn>();
		Obj("direction").AddComponent<direction>();

		// The path is named after its object, with three nodes rising from y 200 to 220 and back.
		var route = Obj("Airoplane1").AddComponent<iTweenPath>();
		route.pathName = "Airoplane1";
		route.nodes.AddRange(new[] { new Vector3(500, 200, 100), new Vector3(650, 220, 400), new Vector3(800, 200, 700) });
		Obj("AiroplaneMove1").At(400, 200, 0).AddComponent<AiroplaneMove1>();
		var dash = Obj("Airoplane1Dash").At(631.5f, 123.4f, 500);
		// Stretches 40 units across x, centred on Spawn's x, at z 500.
		dash.AddComponent<BoxCollider>().size = new Vector3(40, 10, 10);
		dash.AddComponent<Airoplane1Dash>().Toys = Many("DashToy", 1, dash);
		var planes = Obj("PlaneMove2Level");
		planes.AddComponent<PlaneMove2Level>().Toys = Many("PlaneToy", 3, planes);
		var planes1 = Obj("PlaneMove2Level1");
		// The trailing underscore keeps names apart: this gives PlaneToy1_1 to PlaneToy1_3, not
		// PlaneToy11, which could be mistaken for an eleventh PlaneToy.
		planes1.AddComponent<PlaneMove2Level1>().Toys = Many("PlaneToy1_", 3, planes1);
		var water = Obj("Water");
		water.AddComponent<MeshRenderer>();
		water.AddComponent<MaterialMover>();
		var park = Obj("ParkCheck_UI", canvas);
		Img("ProgressBar", park);

		// Seven audio sources, one per name.
		foreach (var s in new[] { "Play_BGS", "LF_BGS", "LC_BGS", "Accel_BGS", "Star_BGS", "Door_BGS", "Park_BGS" }) Sound(s);
		Services();
		Obj("BtnAct_AdsRelated").AddComponent<BtnAct_AdsRelated>();
	}

	/// <summary>An inactive level template: rings along the route, a pickup, a drop with its gate, a border, passengers, path pieces and an AI ship.</summary>
	static GameObject Level(int number, GameObject parent)
	{
		// Children use local positions, which match world positions while this object and
		// LevelTemplates stay at the origin.
		var level = Obj("Level" + number, parent);
		for (int i = 1; i <= 30; i++)
		{
			// Ring i sits at z = 151.6 + 20 × i, so the 30 rings run from 171.6 to 751.6 straight
			// ahead of Spawn.
			var ring = Obj("Ring" + i, level, "Ring").At(Spawn.x, Spawn.y, Spawn.z + 20 * i);
			ring.AddComponent<BoxCollider>().size = new Vector3(6, 6, 1);
			ring.AddComponent<StarRot>();
		}
		// The pickup is at z 800, a fixed value rather than an offset from Spawn, after the last
		// ring.
		var pickup = Obj("PickUp", level, "PICKUP").At(Spawn.x, Spawn.y, 800);
		pickup.AddComponent<MeshRenderer>();
		pickup.AddComponent<BoxCollider>().size = new Vector3(10, 5, 20);
		pickup.AddComponent<ParkAtPickUp>();
		var drop = Obj("Drop", level).At(Spawn.x, Spawn.y, 1000);
		drop.AddComponent<BoxCollider>().size = new Vector3(10, 5, 20);
		drop.AddComponent<ParkAtDrop>();
		// The drop gate sits 30 units short of the drop at z 1000.
		Obj("DropGate", level, "DROP").At(Spawn.x, Spawn.y, 970).AddComponent<BoxCollider>().size = new Vector3(10, 5, 2);
		// Thirty units to Spawn's left; 1200 long and centred at z 600, it spans z 0 to 1200 and
		// so covers the whole route.
		Obj("Border1", level, "Border").At(Spawn.x - 30, Spawn.y, 600).AddComponent<BoxCollider>().size = new Vector3(2, 10, 1200);
		// Two passengers tagged Passenger stand 8 units right of the pickup at z 795 and 805; the
		// next two, with their own tags, stand around the drop at z 995 and 1005.
		Obj("Passenger1", level, "Passenger").At(Spawn.x + 8, Spawn.y, 795);
		Obj("Passenger2", level, "Passenger").At(Spawn.x + 8, Spawn.y, 805);
		Obj("Passenger3", level, "Passenger_stop2").At(Spawn.x + 8, Spawn.y, 995);
		Obj("Passenger4", level, "Passenger_stop3").At(Spawn.x + 8, Spawn.y, 1005);
		// Path pieces at z 401.6, 651.6 and 901.6.
		for (int i = 1; i <= 3; i++) Obj("Path" + i, level, "Path").At(Spawn.x, Spawn.y, Spawn.z + 250 * i);
		Obj("Lc_Trig", level).At(Spawn.x, Spawn.y, 1000);
		var traffic = Obj("AIShips", level);
		var ai = Obj("AIShip", traffic, "AI_SHIP").At(Spawn.x + 60, Spawn.y, 400);
		// A yaw of 90 degrees turns its forward to +x, so AICarScript moves it across the route
		// toward larger x from x 691.5.
		ai.transform.rotation = Quaternion.Euler(0, 90, 0);
		ai.AddComponent<Rigidbody>();
		ai.AddComponent<BoxCollider>().size = new Vector3(4, 4, 12);
		ai.AddComponent<AICarScript>();
		ai.AddComponent<checkForRendering1>();
		// The template is built with its children active, then switched off as a whole.
		level.SetActive(false);
		return level;
	}

	/// <summary>A ship prefab: kept out of the scene until GameManager spawns it.</summary>
	static GameObject Ship(int number)
	{
		var ship = Obj("Ship" + number, tag: "Vehicle");
		ship.AddComponent<Rigidbody>();
		// The hull box is 12 long, so the bow and stern checks at z ±5.5 sit 0.5 inside each end.
		ship.AddComponent<BoxCollider>().size = new Vector3(4, 4, 12);
		ship.AddComponent<ShipController>();
		var response = ship.AddComponent<ShipResponse>();
		response.DoorSetup = Obj("DoorSetup", ship);
		response.DoorScale = Obj("DoorScale", ship);
		ship.AddComponent<Trig_LC>();
		ship.AddComponent<CharsDisplay>().Pilot = Obj("Pilot", ship);
		var front = Obj("ShipFront", ship).At(0, 0, 5.5f);
		front.AddComponent<FrontBorderCheck>();
		front.AddComponent<BoxCollider>();
		var back = Obj("ShipBack", ship).At(0, 0, -5.5f);
		back.AddComponent<BackBorderCheck>();
		back.AddComponent<BoxCollider>();
		Obj("Bobble", ship).AddComponent<ShipBobble>();
		// The built ship goes to Host.MakeAsset, and what that returns is the prefab GameManager
		// receives.
		return Host.MakeAsset(ship);
	}
}
