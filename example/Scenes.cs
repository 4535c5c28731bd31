/*
 * Builds each scene in code, creating objects, adding components and filling their public fields,
 * so that Engine.Load can run the builder that Register stored under the scene's name. Every
 * object here is placed through Make, relative to its parent and at height 0, and numbered names
 * start at 1. Menu hangs hidden screen and view pairs on GameManager by index. Vechils gives the
 * spawner three bus prefabs and 21 level prefabs, and each level reads its stop count from
 * Constant by reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built with the real classes as the editor would have saved them.
/// In a level the bus starts at z = -10, stop k stands at z = 40k, the signals at z = 20 and 60,
/// and the traffic loops a circle of radius 30 around x = 100.
/// </summary>
public static class Scenes {

	/// <summary>
	/// A later call with the same name replaces the earlier builder; Host loads "Logo" first, so
	/// that one must be registered before Engine.Load runs.
	/// </summary>
	public static void Register() {
		Engine.Register("Logo", Logo);
		Engine.Register("Menu", Menu);
		Engine.Register("Vechils", Vechils);
	}

	/// <summary>
	/// Parenting comes before the position, so x and z are local to the parent: Make("Stop2",
	/// level, 0, 80) stands 80 ahead of level's own place. y is always 0.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float z = 0) {
		var o = new GameObject(name);
		if (parent != null) o.transform.SetParent(parent.transform);
		o.transform.localPosition = new Vector3(x, 0, z);
		return o;
	}

	/// <summary>
	/// With activeSelf false, the object and all its descendants are not activeInHierarchy, so the
	/// engine gives them no Start, Update or physics, and GameObject.Find skips them.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null) {
		var o = Make(name, parent);
		o.SetActive(false);
		return o;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() {
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Numbers run from 1: Numbered("Info", 21, ...) gives Info1 at index 0 up to Info21 at index
	/// 20.
	/// </summary>
	static T[] Numbered<T>(string name, int count, Func<string, T> make) {
		return Enumerable.Range(1, count).Select(n => make(name + n)).ToArray();
	}

	public static void Logo() {
		var logo = Make("Logo").AddComponent<LogoScript>();
		logo.mReadFront = Make("Splash").AddComponent<ReadText>();
		logo.mImg_Ad = Hidden("SplashAd", logo.gameObject).AddComponent<Image>();
		logo.mImg_Exit = Hidden("SplashExit", logo.gameObject).AddComponent<Image>();
	}

	public static void Menu() {
		Make("Interstitial").AddComponent<InterstitalAD>();
		Make("Reward").AddComponent<RewardAD>();
		Make("Banner").AddComponent<BannerAd>();
		var manager = Make("GameManager").AddComponent<GameManager>();
		// The order here fixes each screen's index into both arrays: 0 Logo, 1 Menu, 2 Loading, 3
		// Garage, 4 Result, 5 Level, 6 Info, 7 Select; canvas 6 and 7 get no components below.
		string[] screens = { "Logo", "Menu", "Loading", "Garage", "Result", "Level", "Info", "Select" };
		var canvas = manager.mCanvasObj = screens.Select(s => Hidden(s + "Screen")).ToArray();
		var view = manager.mObj = screens.Select(s => Hidden(s + "View")).ToArray();

		var logoBar = canvas[0].AddComponent<LoadingScript>();
		logoBar.loadingTime = 3;
		logoBar.loadingBar = Add<Image>("LogoBar", canvas[0]);
		logoBar.percent = Add<Text>("LogoPercent", canvas[0]);

		canvas[1].AddComponent<ReadTextExit>();

		var loading = canvas[2].AddComponent<Loading>();
		loading.loadingTime = 3;
		loading.loadingBar = Add<Image>("LoadingBar", canvas[2]);
		loading.percent = Add<Text>("LoadingPercent", canvas[2]);
		canvas[2].AddComponent<InfoShow>().mInfo = Numbered("Info", 21, n => Make(n, canvas[2]));

		view[3].AddComponent<PlayerRotation>();
		var garage = canvas[3].AddComponent<GarageScript>();
		garage.mPlayer = Numbered("Vehicle", 3, n => Make(n, view[3]));
		garage.mNext_Btn = Add<Button>("Next", canvas[3]);
		garage.mBuy_Btn = Add<Button>("Buy", canvas[3]);
		garage.mAudioButton = Add<AudioSource>("ButtonSound", canvas[3]);
		garage.myImage = Numbered("Locked", 3, n => Add<Image>(n, canvas[3]));
		garage.powerImage = Numbered("Power", 3, n => Add<Image>(n, canvas[3]));
		garage.coin_show = Add<Text>("Coins", canvas[3]);
		garage.Item_Prise = Add<Text>("Price", canvas[3]);
		garage.mTotalCoinText = Add<Text>("TotalCoins", canvas[3]);

		var over = canvas[4].AddComponent<GameOver>();
		over.StopConverdText = Add<Text>("StopCoins", canvas[4]);
		over.TrafficSignal = Add<Text>("SignalCoins", canvas[4]);
		over.Passenger = Add<Text>("PassengerCoins", canvas[4]);
		over.DriveComple = Add<Text>("DriveCoins", canvas[4]);
		over.TotatCoin = Add<Text>("ResultCoins", canvas[4]);
		over.coins = new int[5];
		over.mImg_Tag = new[] { Add<Image>("TimeUp", canvas[4]), Add<Image>("Completed", canvas[4]) };

		var level = canvas[5].AddComponent<LevelScript>();
		level.mOpenButton = Numbered("Level", 21, n => Add<Button>(n, canvas[5]));
		level.mLockButton = Numbered("LockedLevel", 21, n => Add<Button>(n, canvas[5]));
		level.mTotalCoinText = Add<Text>("LevelCoins", canvas[5]);
	}

	public static void Vechils() {
		Make("Interstitial").AddComponent<InterstitalAD>();
		var hud = Make("HUD");
		hud.AddComponent<GameStart>();
		var player = hud.AddComponent<PlayerController>();
		player._steeringWheel = Add<SteeringWheel>("Wheel", hud);
		player.mImg_GearDown = Add<Image>("GearDown", hud);
		player.mImg_GearUp = Add<Image>("GearUp", hud);
		player.mImg_BackSelec = Add<Image>("BackSelect", hud);
		player.mImg_DoorClose = Add<Button>("DoorClose", hud);
		player.mImg_DoorOpen = Add<Button>("DoorOpen", hud);
		player.TimeText = Add<Text>("Time", hud);
		player.mBackAudio = Add<AudioSource>("ReverseSound", hud);
		player.mPlusPoint = Add<Image>("PlusPoint", hud);
		player.mPlusAnimator = player.mPlusPoint.gameObject.AddComponent<Animator>();
		player.mMinusPoint = Add<Image>("MinusPoint", hud);
		player.mMinusAnimator = player.mMinusPoint.gameObject.AddComponent<Animator>();
		player.mHornSound = Add<AudioSource>("Horn", hud);
		player.mOpenDoor = Add<AudioSource>("OpenDoor", hud);
		player.mPauseScreen = Make("Pause", hud);
		player.mPauseAnimator = player.mPauseScreen.AddComponent<Animator>();

		// Prefabs sit under a hidden object, so they neither run nor are found.
		var prefabs = Hidden("Prefabs");
		var spawner = Make("Spawner").AddComponent<PlayerInitiate>();
		spawner.mPlayer_Prefb = Numbered("Bus", 3, n => Bus(n, prefabs));
		// Level needs the number itself rather than a name, so Numbered is not used; index 0 still
		// holds Level1.
		spawner.mLevel_Prefb = Enumerable.Range(1, 21).Select(n => Level(n, prefabs)).ToArray();
	}

	// Boxes are tall, so that heights never keep two things apart.
	static void Box(GameObject o, float width, float length, bool trigger) {
		var box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(width, 20, length);
		box.isTrigger = trigger;
	}

	static GameObject Bus(string name, GameObject prefabs) {
		var bus = Make(name, prefabs);
		// AiCollider reacts only to objects tagged Player, so this tag is what makes the traffic
		// brake for the bus.
		bus.tag = "Player";
		Box(bus, 4, 10, false);
		Make("BreakLight", bus);
		Add<AudioSource>("doorSound", bus);
		return bus;
	}

	static GameObject Level(int n, GameObject prefabs) {
		var level = Make("Level" + n, prefabs);
		Make("Positionbus", level, 0, -10);
		// Reads Constant.Level_Stop_n by name; for n = 3 that is 5, giving stops at z = 40 up to
		// 200. A level number with no such field would make GetField return null and the call
		// throw.
		int stops = (int)typeof(Constant).GetField("Level_Stop_" + n).GetValue(null);
		for (int k = 1; k <= stops; k++) {
			var stop = Make("Stop" + k, level, 0, 40 * k).AddComponent<StopController>();
			// A bus standing at the stop covers both zones.
			stop.mStop = new[] { -1, 1 }.Select(side => {
				// Zone centres sit at (-1, -3) and (1, 3) from the stop; a 4 by 10 bus centred
				// there overlaps each one, as |dx| 1 < (4 + 1) / 2 and |dz| 3 < (10 + 1) / 2.
				var zone = Make("Zone", stop.gameObject, side, 3 * side);
				Box(zone, 1, 1, true);
				return zone.AddComponent<StopCollision>();
			}).ToArray();
		}
		var signals = Make("Signals", level).AddComponent<SignalController>();
		signals.Signal_Obj = new[] { 20, 60 }.Select(z => {
			var signal = Make("Signal" + z, signals.gameObject, 0, z);
			Box(signal, 6, 1, true);
			var lights = signal.AddComponent<SignalSwitch>();
			lights.mObject_Color = new[] { Make("Red", signal), Make("Green", signal) };
			return lights;
		}).ToArray();
		// The path as the editor saves it: 25 children in a loop, listed in order.
		var path = Make("Path", level, 100).AddComponent<WaypointSystem>();
		for (int i = 0; i < 25; i++) {
			// Each step turns 360 / 25 = 14.4 degrees; Way 0 lies 30 ahead of the path's centre,
			// at (0, 30), and the following waypoints move toward positive x.
			double a = 2 * Math.PI * i / 25;
			path.waypoints.Add(Make("Way " + i, path.gameObject, (float)(30 * Math.Sin(a)), (float)(30 * Math.Cos(a))).transform);
		}
		Car<NavMover>(1, level, path);
		Car<NavMover_Six>(2, level, path);
		Car<NavMover_Eleven>(3, level, path);
		Car<NavMover_Fifteen>(4, level, path);
		Car<NavMover_Mid>(5, level, path);
		return level;
	}

	// A traffic car on the path, with its AiCollider sensor just in front.
	static void Car<T>(int n, GameObject level, WaypointSystem path) where T : MonoBehaviour, new() {
		var car = Make("Car" + n, level, 100);
		var mover = car.AddComponent<T>();
		// Fields are found by name, so T needs public fields named path and Speed, the latter a
		// float because 6f is boxed as one; a missing field gives null and the call throws.
		typeof(T).GetField("path").SetValue(mover, path);
		typeof(T).GetField("Speed").SetValue(mover, 6f);
		Box(car, 3, 4, false);
		// The sensor reaches from 1.5 to 4.5 ahead of the car's centre; the engine never pairs a
		// box with its parent, so the sensor does not touch its own car.
		var sensor = Make("Sensor", car, 0, 3);
		Box(sensor, 3, 3, true);
		sensor.AddComponent<AiCollider>();
	}
}
