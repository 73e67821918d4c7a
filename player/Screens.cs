/*
 * Registers each scene name with a builder. Each builder creates a screen's cameras and objects
 * through a few helpers, then wires the screen's scripts to them. Obj places an object locally
 * under its parent, Image adds a sprite named after the object, Button adds a tag and a box
 * collider, and Inactive switches an object off; these names are what look prints and tap finds.
 * Menu and gameplay screens put their controls under a HUD root that has its own orthographic
 * camera. The gameplay builder makes prefabs, the submarine, its cameras, controls, layers and
 * fifteen objective groups before the scripts that reference them.
 */
using UnityEngine;
using UnityEngine.Hosting;

/// <summary>
/// Unity's scene list and each screen's objects, built in code: only the objects, tags, colliders,
/// links and Inspector values that the screen's scripts look up. Art is blank placeholders, named
/// after the object. The HUD lies far below the world, seen by its own orthographic camera.
/// </summary>
public static class Screens
{
	static readonly Vector3 HudOrigin = new Vector3(0, -5000, 0);
	/// <summary>
	/// Vessels to destroy per level, indexed by level minus one: level 1 has 2 and level 10 has 7.
	/// The count sets both how many vessels the level's group gets and the number in its objective
	/// text.
	/// </summary>
	static readonly int[] Targets = { 2, 3, 3, 3, 3, 5, 6, 5, 4, 7, 4, 6, 5, 7, 6 };
	/// <summary>
	/// Cycled by vessel index, so level 10's seven vessels are Yacht1, FishingBoat2, NavyShip3,
	/// RescueBoat4, WoodenBoat5, Yacht6 and FishingBoat7.
	/// </summary>
	static readonly string[] VesselTags = { "Yacht", "FishingBoat", "NavyShip", "RescueBoat", "WoodenBoat" };

	/// <summary>
	/// Several names share a builder, so MainMenu or MainMenuScene, and GamePlay, Level1 or Level2,
	/// build the same screen; Loading is added first.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("Loading", BuildLoading);
		Host.AddScene("MainMenu", BuildMainMenu);
		Host.AddScene("MainMenuScene", BuildMainMenu);
		Host.AddScene("LevelSelectionNew", BuildLevelPicker);
		Host.AddScene("SelectLevel", BuildLevelPicker);
		Host.AddScene("GamePlay", BuildGamePlay);
		Host.AddScene("Level1", BuildGamePlay);
		Host.AddScene("Level2", BuildGamePlay);
	}

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		var go = Host.Create(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Show(GameObject go, string sprite)
	{
		go.AddComponent<SpriteRenderer>().sprite = Host.Sprite(sprite);
		return go;
	}

	/// <summary>
	/// The sprite takes the object's own name, which is what look prints beside it.
	/// </summary>
	static GameObject Image(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		return Show(Obj(name, parent, x, y, z), name);
	}

	/// <summary>
	/// Sits 0.1 in front of its parent along z; the box collider is w by h by 0.2, or 2 by 0.8
	/// unless sizes are given.
	/// </summary>
	static GameObject Button(string name, string tag, Transform parent, float x, float y, float w = 2f, float h = 0.8f)
	{
		var go = Image(name, parent, x, y, -0.1f);
		go.tag = tag;
		go.AddComponent<Collider>().size = new Vector3(w, h, 0.2f);
		return go;
	}

	static GameObject Label(string name, string text, Transform parent, float x, float y)
	{
		var go = Obj(name, parent, x, y, -0.1f);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	/// <summary>
	/// Returns the same object so it can wrap a creating call; the object's children become
	/// inactive in the hierarchy with it.
	/// </summary>
	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static Camera Cam(string name, Transform parent, float x, float y, float z)
	{
		return Obj(name, parent, x, y, z).AddComponent<Camera>();
	}

	/// <summary>
	/// The camera sits at local z -10 behind the HUD root and is tagged HUDCamera; it is the camera
	/// the HUD scripts are handed.
	/// </summary>
	static Camera Hud(out Transform root)
	{
		root = Obj("HUD", null, HudOrigin.x, HudOrigin.y, HudOrigin.z).transform;
		var cam = Cam("HudCamera", root, 0, 0, -10);
		cam.orthographic = true;
		cam.gameObject.tag = "HUDCamera";
		return cam;
	}

	/// <summary>
	/// Numbered from 1: Sprites("LevelImage", 15) gives LevelImage1 through LevelImage15 at indexes
	/// 0 to 14.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Host.Sprite(name + (i + 1));
		return sprites;
	}

	static void BuildLoading()
	{
		// This screen's only camera; the three blocks sit at x -1.5, 0 and 1.5 under the object
		// that runs LoadingScript.
		var cam = Cam("Main Camera", null, 0, 0, -10);
		cam.orthographic = true;
		cam.gameObject.tag = "MainCamera";
		var loading = Obj("Loading", null);
		for (int i = 0; i < 3; i++) Image("Block" + i, loading.transform, i * 1.5f - 1.5f, 0);
		loading.AddComponent<LoadingScript>();
	}

	static void BuildMainMenu()
	{
		var hud = Hud(out Transform h);
		// A perspective world camera at 0,10,-60, behind the menu submarine at the origin.
		var world = Cam("Main Camera", null, 0, 10, -60);
		world.gameObject.tag = "MainCamera";

		var go = Obj("MainMenu", h);
		go.AddComponent<AudioSource>();
		var menu = go.AddComponent<MainMenu>();
		menu.HudCamera = hud;
		menu.ButtonClickSound = Host.Clip("ButtonClick");
		menu.PlayButton = Button("PlayButton", "PlayButton", h, 0, 1.5f, 3f, 1.2f);
		menu.MoreApps = Button("MoreApps", "MoreApps", h, -5, -3);
		menu.removeAds = Button("RemoveAds", "RemoveAds", h, 0, -3);
		menu.restoreButton = Button("Restore", "Restore", h, 5, -3);
		menu.RemoveAdsAnim = Obj("RemoveAdsAnim", menu.removeAds.transform);
		// The exit dialog starts inactive, 1 unit in front of the HUD, with its yes and no buttons
		// inside it, so they stay off until the dialog is turned on.
		menu.ExitBackGround = Inactive(Image("ExitDialog", h, 0, 0, -1));
		menu.YesButton = Button("YesButton", "yes", menu.ExitBackGround.transform, -2, -1);
		menu.NoButton = Button("NoButton", "no", menu.ExitBackGround.transform, 2, -1);
		// Each button gets an unpressed and a pressed sprite; the unpressed one has the name the
		// button was created with.
		menu.PlayButtonUnpressed = Host.Sprite("PlayButton");
		menu.PlayButtonPressed = Host.Sprite("PlayButtonPressed");
		menu.MoreAppsButtonUnpressed = Host.Sprite("MoreApps");
		menu.MoreAppsButtonPressed = Host.Sprite("MoreAppsPressed");
		menu.YesButtonUnpressed = Host.Sprite("YesButton");
		menu.YesButtonPressed = Host.Sprite("YesButtonPressed");
		menu.NoButtonUnpressed = Host.Sprite("NoButton");
		menu.NoButtonPressed = Host.Sprite("NoButtonPressed");

		Image("MenuSubmarine", null, 0, 0, 0).AddComponent<MainMenuSubmarineMovement>();
		var vehicles = Obj("Vehicles", null).AddComponent<MainMenuVehicles>();
		vehicles.spawnPoints = new GameObject[4];
		vehicles.vehicles = new GameObject[4];
		string[] kinds = { "Car", "Bus", "Truck", "Jeep" };
		for (int i = 0; i < 4; i++)
		{
			// Spawn points alternate between x -20 and 20 and step back in z: i from 0 to 3 gives
			// z 10, 15, 20 and 25, all at y -5.
			vehicles.spawnPoints[i] = Obj("SpawnPoint" + i, null, i % 2 == 0 ? -20 : 20, -5, 10 + 5 * i);
			vehicles.vehicles[i] = Show(Host.Prefab(kinds[i]), kinds[i]);
		}
	}

	static void BuildLevelPicker()
	{
		// A pixel to a unit, so the background pans by the script's pixel-sized steps.
		var cam = Cam("Main Camera", null, 0, 0, -1000);
		cam.orthographic = true;
		// With a half-height of 240 on the 800x480 screen, x spans -400 to 400: Back at -336,201.6
		// projects to pixel 64,441.6.
		cam.orthographicSize = 240;
		cam.gameObject.tag = "MainCamera";

		var go = Obj("LevelPicker", null);
		go.AddComponent<AudioSource>();
		var picker = go.AddComponent<ChangeMissionScript>();
		picker.ButtonClickSound = Host.Clip("ButtonClick");
		picker.MissionLocked = new GameObject[0];
		picker.Back = Button("Back", "BackToMainMenu", null, -336, 201.6f, 72);
		picker.LeftButton = Button("LeftButton", "LeftButton", null, -312, 0, 72, 72);
		picker.RightButton = Button("RightButton", "RightButton", null, 312, 0, 72, 72);
		picker.StartMission = Button("StartMission", "StartMission", null, 0, -182.4f, 144, 48);
		picker.LockImage = Image("LockImage", null, 0, 24, -24);
		// The unlock notice and the loading view start inactive and sit in front of the rest, at z
		// -96 and -144 against a camera at -1000; OK lives inside the notice.
		picker.PreviousLevelUnlockScreen = Inactive(Image("UnlockNotice", null, 0, 0, -96));
		picker.OKButton = Button("OKButton", "OkButton", picker.PreviousLevelUnlockScreen.transform, 0, -72, 96, 38.4f);
		picker.LoadingView = Inactive(Image("LoadingView", null, 0, 0, -144));
		picker.levelNoImage = Image("LevelNumber", null, 0, 168);
		picker.levelImage = Image("LevelImage", null, 0, 14.4f);
		picker.levelImage.AddComponent<Animation>();
		// Fifteen level images and fifteen level numbers, one of each per level, indexed from 0.
		picker.LevelImages = Sprites("LevelImage", 15);
		picker.LevelNumberImage = Sprites("LevelNumber", 15);
		picker.BackButtonSprite = Host.Sprite("Back");
		picker.BackButtonPressedSprite = Host.Sprite("BackPressed");
		picker.LeftButtonSprite = Host.Sprite("LeftButton");
		picker.LeftButtonPressedSprite = Host.Sprite("LeftButtonPressed");
		picker.RightButtonSprite = Host.Sprite("RightButton");
		picker.RightButtonPressedSprite = Host.Sprite("RightButtonPressed");
		picker.StartMissionSprite = Host.Sprite("StartMission");
		picker.StartMissionPressedSprite = Host.Sprite("StartMissionPressed");
		picker.OkButtonSprite = Host.Sprite("OKButton");
		picker.OkButtonPressedSprite = Host.Sprite("OKButtonPressed");

		Image("LevelsBackground", null, 0, 0, 240).AddComponent<LevelsBackgroundSmoothMovement>();
	}

	static GameObject Missile(string name)
	{
		var missile = Show(Host.Prefab(name), name);
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<Collider>().size = new Vector3(1, 1, 3);
		return missile;
	}

	/// <summary>A vessel circling its own five-node path, starting on the first node.</summary>
	static GameObject Vessel(string name, string tag, Transform parent, Vector3 center, float radius)
	{
		// The path sits at center, and the vessel is its sibling under the same parent rather than
		// its child, so moving the vessel leaves the nodes in place.
		var path = Obj(name + "Path", parent);
		path.transform.position = center;
		var way = path.AddComponent<PathWay>();
		way.isCircular = true;
		// The nodes lie 72 degrees apart on a horizontal circle of the given radius: radius 8
		// gives node 0 at 0,0,8 and node 1 at about 7.61,0,2.47.
		for (int k = 0; k < 5; k++)
			Obj("Node" + k, path.transform, radius * Mathf.Sin(k * 72 * Mathf.Deg2Rad), 0, radius * Mathf.Cos(k * 72 * Mathf.Deg2Rad));
		var vessel = Image(name, parent);
		vessel.tag = tag;
		// GetChild(0) is node 0, the first child made, so the vessel starts on it and also heads
		// for it first.
		vessel.transform.position = path.transform.GetChild(0).position;
		vessel.AddComponent<Collider>().size = new Vector3(24, 16, 24);
		var points = vessel.AddComponent<Way_Points>();
		points.path = way;
		points.speed = 10;
		points.turnSpeed = 3;
		points.objectToMoveTowards = path.transform.GetChild(0);
		return vessel;
	}

	/// <summary>
	/// Gives a vessel a launcher that shares the timer and missile prefabs; spawnY puts the spawn
	/// point 10 above ships and 10 below the helicopter.
	/// </summary>
	static void Launcher(GameObject vessel, GameObject timer, GameObject missile, float spawnY)
	{
		var launch = vessel.AddComponent<HeliMissileLaunchScript>();
		launch.prefab_timer = timer;
		launch.missile = missile;
		launch.SpawnPosition = Obj("MissileSpawn", vessel.transform, 0, spawnY, 0);
	}

	static void BuildGamePlay()
	{
		var hud = Hud(out Transform h);

		// Prefabs are made first because the scripts built later take them as fields; both missile
		// kinds share one explosion prefab.
		var timer = Host.Prefab("Timer");
		timer.AddComponent<Timer>();
		var explosion = Show(Host.Prefab("Explosion"), "Explosion");
		var missile = Missile("Missile");
		var trajectory = missile.AddComponent<MissileTrajectory>();
		trajectory.explosion = explosion;
		trajectory.Noise = Vector3.zero;
		var heliMissile = Missile("HeliMissile");
		var handler = heliMissile.AddComponent<HeliMissileBulletHandler>();
		handler.explosion = explosion;
		handler.Noise = Vector3.zero;
		var bullet = Show(Host.Prefab("Bullet"), "Bullet");
		var mine = Show(Host.Prefab("Mine"), "Mine");
		mine.tag = "mine";
		// Mines are tagged mine, carry a 60-unit cube collider, and reach the scene only through
		// RandomFishesMovement.Mine.
		mine.AddComponent<Collider>().size = new Vector3(60, 60, 60);
		mine.AddComponent<MineCollisionScript>();
		var blackFish = Show(Host.Prefab("BlackFish"), "BlackFish");
		blackFish.AddComponent<BlackFishMovement>();
		var fish = Show(Host.Prefab("Fish"), "Fish");
		fish.AddComponent<FishMovementScript>();

		Obj("Broadcaster", null).AddComponent<EventBroadcaster>();
		var sound = Obj("SoundManager", null);
		sound.AddComponent<AudioSource>().clip = Host.Clip("Sea");
		var sounds = sound.AddComponent<SoundManagerScript>();
		sounds.BlastSound = Host.Clip("Blast");
		sounds.LightningSound = Host.Clip("Lightning");
		sounds.LevelComplete = Host.Clip("LevelComplete");
		sounds.LevelFail = Host.Clip("LevelFail");
		sounds.WaterBubbles = Host.Clip("WaterBubbles");
		sounds.MissileLaunch = Host.Clip("MissileLaunch");
		sounds.MachineGunFiring = Host.Clip("MachineGunFiring");
		var water = Image("WaterBlue", null, 0, 60, 120);
		var bubbles = Image("Bubbles", null, 0, 70, 60);

		// The submarine, its fan, periscope, machine gun and the three world cameras.
		var sub = Image("PlayerPlane", null, 0, 80, 0);
		sub.tag = "Submarine";
		sub.AddComponent<CharacterController>().size = new Vector3(4, 3, 12);
		Obj("Fan", sub.transform, 0, 0, -6).AddComponent<FanRotationScript>();
		var periscope = Obj("Periscope", sub.transform, 0, 3, 4);
		var front = Cam("FrontViewCamera", periscope.transform, 0, 0, 0);
		var gun = Obj("MachineGun", sub.transform, 0, 2, 5);
		var machineGunCamera = Cam("MachineGunCamera", gun.transform, 0, 0, 0);
		var back = Cam("BackViewCamera", sub.transform, 0, 8, -30);
		// Each world view is the main camera while it is the one enabled.
		back.gameObject.tag = front.gameObject.tag = machineGunCamera.gameObject.tag = "MainCamera";
		// The back camera trails 30 behind and 8 above, pitched down 5 degrees.
		back.transform.localEulerAngles = new Vector3(5, 0, 0);
		// The periscope and the gun each get an aim script on their camera, given both that camera
		// and the object it is mounted on.
		var aim = front.gameObject.AddComponent<SmoothRotationScript2>();
		aim.FrontViewCamera = front;
		aim.MissileGun = periscope;
		var gunAim = machineGunCamera.gameObject.AddComponent<SmoothRotationScript>();
		gunAim.FrontViewCamera = machineGunCamera;
		gunAim.MissileGun = gun;

		// HUD controls.
		var joyStick = Obj("JoyStick", h, -7, -3);
		Image("JoyStickBase", joyStick.transform, 0, 0, 0.5f);
		// The knob is the touch target, tagged JoyTouch with a 1.2 square collider, and it is the
		// object submarinemovement reads as its joystick.
		var knob = Button("JoyStickKnob", "JoyTouch", joyStick.transform, 0, 0, 1.2f, 1.2f);
		var stick = knob.AddComponent<JoyStickcontrolll>();
		// The control scripts take the HUD camera's object, because their colliders sit under the
		// HUD root.
		stick.cameraObject = hud.gameObject;
		stick.radius = 1;
		var up = Button("MoveUp", "MoveUp", h, -4.7f, -2.2f, 1.2f, 1.2f);
		var upControl = up.AddComponent<UPButtonControl>();
		upControl.cameraObject = hud.gameObject;
		upControl.Submarine = sub;
		var down = Button("MoveDown", "MoveDown", h, -4.7f, -3.9f, 1.2f, 1.2f);
		var downControl = down.AddComponent<DownButtonControl>();
		downControl.cameraObject = hud.gameObject;
		downControl.Submarine = sub;
		// Given only a width, pause and help keep the default height of 0.8.
		var pause = Button("PauseButton", "PauseButton", h, 7.4f, 4.3f, 1f);
		var help = Button("HelpButton", "HelpButton", h, 6f, 4.3f, 1f);
		var zoom = Button("ZoomButton", "ZoomButton", h, 7.2f, -0.8f, 1.6f, 1.2f);
		var switchWeapon = Button("SwitchWeapon", "SwitchWeapon", h, 7.2f, 0.8f, 1.6f, 1.2f);
		var fire = Button("FireButton", "FireButton", h, 6.6f, -3.3f, 1.8f, 1.8f);
		var zoomImage = Inactive(Image("ZoomImage", h, 0, 0, 2));
		var crossHair = Inactive(Image("CrossHair", h, 0, 0, 1.5f));
		var slider = Inactive(Image("Slider", h, -7.5f, 0));
		var healthBar = Image("HealthBar", h, -5, 4.4f);
		Obj("HealthBarManager", h).AddComponent<HealthBarManager>().HealthBar = healthBar;
		// Starts empty; TimerTextScript is handed the label's own TextMesh.
		var timerText = Label("TimerText", "", h, 0, 4.4f);
		timerText.AddComponent<TimerTextScript>().TimerMinutesText = timerText.GetComponent<TextMesh>();

		// Layers shown over the controls.
		var objectiveGroup = Obj("GameObjectiveLayer", h, 0, 0, -1);
		var objectiveLayer = Image("ObjectiveLayer", objectiveGroup.transform);
		Button("StartMissionButton", "StartMissionButton", objectiveLayer.transform, 0, -2.5f, 3f, 1f);
		var helpScreen = Inactive(Image("HelpScreen", objectiveGroup.transform, 0, -0.5f, 0.05f));
		var pauseLayer = Inactive(Image("PauseLayer", h, 0, 0, -2));
		Button("ResumeButton", "ResumeButton", pauseLayer.transform, 0, 1.2f);
		Button("RetryButton", "RetryButton", pauseLayer.transform, 0, 0);
		Button("HomeButton", "HomeButton", pauseLayer.transform, 0, -1.2f);
		var gameOverLayer = Inactive(Image("GameOverLayer", h, 0, 0, -2));
		// RetryButton and HomeButton recur in three layers; look and tap skip inactive objects, so
		// they only reach the copies under an active layer.
		Button("RetryButton", "RetryButton", gameOverLayer.transform, -1.5f, -1.5f);
		Button("HomeButton", "HomeButton", gameOverLayer.transform, 1.5f, -1.5f);
		var completeLayer = Inactive(Image("LevelCompleteLayer", h, 0, 0, -2));
		Button("ContinueButton", "ContinueGame", completeLayer.transform, 0, -0.3f);
		Button("HomeButton", "HomeButton", completeLayer.transform, -2.5f, -1.8f);
		Button("RetryButton", "RetryButton", completeLayer.transform, 2.5f, -1.8f);
		completeLayer.AddComponent<LevelCompleteLayerScript>().HUDCamera = hud;
		var reviewLayer = Inactive(Image("AppReviewLayer", h, 0, 0, -3));
		Button("ReviewButton", "ReviewButton", reviewLayer.transform, 0, 0.5f);
		Button("FeedBackButton", "FeedBack", reviewLayer.transform, 0, -0.7f);
		Button("CloseButton", "CloseButton", reviewLayer.transform, 3, 2, 0.8f, 0.8f);
		var review = reviewLayer.AddComponent<AppReviewLayerScript>();
		review.HUDCamera = hud;
		review.AppReviewLayer = reviewLayer;
		review.LevelaccomplishedLayer = completeLayer;

		// Fifteen objectives: each level's vessels ahead on the periscope's line, and a helicopter.
		var objectives = new GameObject[15];
		var texts = new GameObject[15];
		for (int level = 1; level <= 15; level++)
		{
			// Each level's group starts inactive with all its vessels and its helicopter.
			var group = Inactive(Obj("Objective" + level, null));
			for (int i = 0; i < Targets[level - 1]; i++)
			{
				string tag = VesselTags[i % VesselTags.Length];
				// Vessel centres step 40 along z: level 1's Yacht1 path is centred at 0,80,150, so
				// it starts on node 0 at 0,80,158, and FishingBoat2 starts at 0,80,198.
				var vessel = Vessel(tag + (i + 1), tag, group.transform, new Vector3(0, 80, 150 + 40 * i), 8);
				// Only NavyShip vessels fire. With tags cycling every five and at most 7 vessels,
				// level 1 has none and levels 2 to 15 have exactly one, NavyShip3.
				if (tag != "NavyShip") continue;
				vessel.AddComponent<ShipsFiringScript>().Submarine = sub;
				Launcher(vessel, timer, heliMissile, 10);
			}
			// Every level also gets one helicopter, circling at radius 30, higher up and further
			// out, with its missiles spawned below it.
			var heli = Vessel("Helicopter", "Heli", group.transform, new Vector3(60, 120, 220), 30);
			heli.AddComponent<HeliFiringScript>().Submarine = sub;
			Launcher(heli, timer, heliMissile, -10);
			objectives[level - 1] = group;
			// The text reads, for example, Level 3: destroy 3 vessels; texts and objectives share
			// the index level minus one.
			texts[level - 1] = Inactive(Label("ObjectiveText" + level, "Level " + level + ": destroy " + Targets[level - 1] + " vessels", objectiveLayer.transform, 0, 1.5f));
		}

		var move = sub.AddComponent<submarinemovement>();
		move.speed = 30;
		move.HUDCamera = hud;
		move.moveJoystickObject = knob;
		move.UpButtonObject = up;
		move.DownButtonObject = down;
		move.WaterBlue = water;
		move.Bubbles = bubbles;
		var fishes = sub.AddComponent<RandomFishesMovement>();
		// The two prefabs alternate: even entries are BlackFish and odd ones Fish, twelve of each.
		fishes.Fishes = new GameObject[24];
		for (int i = 0; i < 24; i++) fishes.Fishes[i] = i % 2 == 0 ? blackFish : fish;
		fishes.Mine = mine;
		// Fish spawn 20 units to either side of the submarine and 60 ahead; as its children, the
		// spawn points move with it.
		fishes.SpawnPosition = new[] { Obj("FishSpawnLeft", sub.transform, -20, -5, 60), Obj("FishSpawnRight", sub.transform, 20, -5, 60) };
		sub.AddComponent<SubmarineCollisionWithMines>().explosion = explosion;
		var launcher = sub.AddComponent<MissileLauncherScriptInZoom>();
		launcher.missile = missile;
		launcher.HUDCamera = hud;
		launcher.prefab_timer = timer;
		launcher.player = sub;
		launcher.PlayerCamera = front;
		launcher.MachineGunCamera = machineGunCamera;
		// Missiles spawn 10 ahead of and 1 above the submarine's centre, and bullets 3 ahead of
		// the gun, between muzzles 0.5 to each side.
		launcher.SpawnPosition = Obj("MissileSpawn", sub.transform, 0, 1, 10);
		launcher.MachineGunSpawnPosition = Obj("GunSpawn", gun.transform, 0, 0, 3);
		launcher.Bullet = bullet;
		launcher.CrossHairImage = crossHair;
		launcher.CrossHairRed = Host.Sprite("CrossHairRed");
		launcher.CrossHairGreen = Host.Sprite("CrossHairGreen");
		launcher.Muzzle1 = Image("Muzzle1", gun.transform, -0.5f, 0, 3);
		launcher.Muzzle2 = Image("Muzzle2", gun.transform, 0.5f, 0, 3);

		// The HUD's scripts.
		var controls = Obj("HudControls", h);
		var pauseScript = controls.AddComponent<PauseScript>();
		pauseScript.HudCamera = hud;
		pauseScript.JoyStick = joyStick;
		pauseScript.Slider = slider;
		pauseScript.HelpButton = help;
		pauseScript.FireButton = fire;
		pauseScript.ZoomButton = zoom;
		pauseScript.SwitchWeaponButton = switchWeapon;
		controls.AddComponent<HelpButtonScript>().HudCamera = hud;
		controls.AddComponent<EnableCONTROLS>().FireButton = fire;
		controls.AddComponent<PinchZoomScript>();
		var zoomScript = controls.AddComponent<ZoomButtonScript>();
		zoomScript.JoyStick = joyStick;
		zoomScript.HUDCamera = hud;
		zoomScript.ZoomImage = zoomImage;
		zoomScript.FrontViewCamra = front;
		zoomScript.BackViewCamra = back;
		zoomScript.MachineGunCamera = machineGunCamera;
		zoomScript.FireButton = fire;
		zoomScript.SwitchWeapon = switchWeapon;
		zoomScript.Player = sub;
		zoomScript.CrossHairMachineGun = crossHair;
		zoomScript.SwitchWeaponGun = Host.Sprite("SwitchWeaponGun");
		zoomScript.SwitchWeaponMissile = Host.Sprite("SwitchWeaponMissile");
		var layers = controls.AddComponent<PauseOrGameOverLayerScript>();
		layers.HUDCamera = hud;
		layers.JoyStick = joyStick;
		layers.PauseButton = pause;
		layers.HelpButton = help;
		layers.FireButton = fire;
		layers.Slider = slider;
		layers.ZoomButton = zoom;
		var mission = controls.AddComponent<MissionButtonPressed>();
		mission.GameObjectiveLayer = objectiveGroup;
		mission.GameStartObjectiveLayer = objectiveLayer;
		mission.JOyStick = joyStick;
		mission.UpMovementButton = up;
		mission.DownMovementButton = down;
		mission.HelpButton = help;
		mission.PauseButton = pause;
		mission.HelpScreen2 = helpScreen;
		mission.Slider = slider;
		mission.ObjectiveText = texts;
		mission.HudCamera = hud;

		// GameController gets the same objectives and texts arrays as MissionButtonPressed, so
		// both scripts reach one level's group and text through the same index; ObjectivePaths is
		// empty.
		var controller = Obj("GameController", null).AddComponent<GameController>();
		controller.GameOverLayer = gameOverLayer;
		controller.GamePausedLayer = pauseLayer;
		controller.LevelAccomplishedLayer = completeLayer;
		controller.LevelStartanim = Obj("LevelStartBanner", h, 0, 3, -1);
		controller.AppReviewLayer = reviewLayer;
		controller.HudCamera = hud;
		controller.Objectives = objectives;
		controller.ObjectivePaths = new GameObject[0];
		controller.Slider = slider;
		controller.GameObjectiveLayer = objectiveGroup;
		controller.LevelStartObjectiveLayer = objectiveLayer;
		controller.HelpScreen = helpScreen;
		controller.JOyStick = joyStick;
		controller.UpMovementButton = up;
		controller.DownMovementButton = down;
		controller.PauseButton = pause;
		controller.HelpButton = help;
		controller.FireButton = fire;
		controller.ZoomButton = zoom;
		controller.SwitchWeaponButton = switchWeapon;
		controller.ObjectiveText = texts;
	}
}
