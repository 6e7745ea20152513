// Does the engine's part: builds each scene in code, runs the frames and turns input lines into what the engine delivers.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders only create objects and wire fields; no script code runs until Host.Frame calls
/// Awake and Start on a later frame.
/// </summary>
public static class Program {

	/// <summary>
	/// Registration order fixes each scene's index for Application.LoadLevel(int) and loadedLevel:
	/// MainMenu is 0, GamePlay 4 and VehicleSelection 5.
	/// </summary>
	static Program () {
		Host.Scene ("MainMenu", MainMenu);
		Host.Scene ("Settings", Settings);
		Host.Scene ("LevelSelection", LevelSelection);
		Host.Scene ("MissionStatement", MissionStatement);
		Host.Scene ("GamePlay", GamePlay);
		// VehicleSelection is built by the Settings builder, so both names give the same objects.
		Host.Scene ("VehicleSelection", Settings);
	}

	public static void Main (string[] args) {
		// The optional first argument must name a RuntimePlatform member exactly, such as Android.
		// An unknown name throws here, outside the loop's catch, and ends the program.
		Start ("MainMenu", args.Length > 0 ? Enum.Parse<RuntimePlatform> (args[0]) : RuntimePlatform.LinuxPlayer);
		string line;
		// Reading stops at end of input or after a script calls Application.Quit, which sets
		// Host.quit.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			// A malformed line prints the exception's message, and the next line is read. Examples
			// are tilt with only two numbers, or a number that does not parse.
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Start (string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		// The platform is set before the scene is built, so scripts see it from their first Awake
		// and Start.
		Application.platform = platform;
		Host.Open (scene);
		Host.Frame ();
	}

	// One input line; a scene that it loads is shown as it is after its first frame.
	public static void Run (string line) {
		// Host.Open clears the object list and the builder fills it anew, so a different first
		// object after delivery means a scene was loaded. The extra frame runs that scene's Awake,
		// Start and first Update before the next line. A failed load leaves the list unchanged and
		// adds no frame.
		GameObject first = Host.objects.FirstOrDefault ();
		Deliver (line);
		if (Host.objects.FirstOrDefault () != first)
			Host.Frame ();
	}

	// A message to an object, a key, a tilt, a tap, a wait or a look at the screen.
	static void Deliver (string line) {
		// Empty entries are dropped, so extra spaces are harmless, but an object whose name
		// contains a space cannot be addressed.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		if (w[0] == "key") {
			// Host.Key runs two frames, one with the key down and then one with it up.
			Host.Key (Enum.Parse<KeyCode> (w[1]));
		} else if (w[0] == "tilt") {
			// The tilt stays set for every later frame until the next tilt line; only one frame
			// runs here.
			Input.acceleration = new Vector3 (Number (w[1]), Number (w[2]), Number (w[3]));
			Host.Frame ();
		} else if (w[0] == "wait") {
			// Frames are 0.02 s long, so wait 1 runs 50 frames, and any value under 0.01 runs
			// none.
			for (int i = (int)Math.Round (Number (w[1]) / 0.02f); i > 0; i--)
				Host.Frame ();
		} else if (w[0] == "show") {
			Show ();
		} else if (w[0] == "tap") {
			// The tap lands where the main camera sees the object's position. A script's raycast
			// then hits whatever collider is nearest along that ray. With no such object or no
			// main camera, no frame runs.
			GameObject o = Active (w[1]);
			if (o && Camera.main)
				Host.Tap (Camera.main.WorldToScreenPoint (o.transform.position));
		} else {
			// Any other line reads as object, method and an optional argument; the method goes to
			// every script on that active object.
			GameObject o = Active (w[0]);
			// Without a third word the message carries no value. A third word that names no active
			// object stays a string, and SendMessage converts it to the receiver's parameter type,
			// so 3 can reach an int parameter.
			object value = w.Length > 2 ? w[2] : null;
			GameObject other = value != null ? GameObject.Find (w[2]) : null;
			if (other)
				value = w[1].StartsWith ("OnCollision") ? new Collision (other) : other.GetComponent<Collider> ();
			// The message is delivered inside a frame, after Start and before Update; a missing
			// object means no frame runs.
			if (o)
				Host.Frame (() => o.SendMessage (w[1], value));
		}
	}

	/// <summary>
	/// Invariant culture makes 0.5 parse the same whatever the machine's locale.
	/// </summary>
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	static GameObject Active (string name) {
		// Only objects active in the hierarchy are found, so an object under a hidden panel counts
		// as missing.
		GameObject o = GameObject.Find (name);
		if (!o)
			Console.WriteLine ("no active object " + name);
		return o;
	}

	// The screen as text: each active Text, and each Image that is partly filled.
	static void Show () {
		// Objects are listed in creation order, and a Text wins over an Image on the same object.
		Console.WriteLine ("scene: " + Application.loadedLevelName);
		foreach (GameObject o in Host.objects) {
			Text t = o.GetComponent<Text> ();
			Image i = o.GetComponent<Image> ();
			// A health bar at 0.75 prints HealthBar: 0.75, while a full one is skipped.
			if (o.activeInHierarchy && t)
				Console.WriteLine (o.name + ": " + t.text);
			else if (o.activeInHierarchy && i && i.fillAmount < 1)
				Console.WriteLine (o.name + ": " + i.fillAmount.ToString (CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// The object registers itself in Host.objects in its constructor. Creation order is therefore
	/// the order in which frames, Find and Show visit objects.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0, float z = 0) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.SetActive (active);
		o.transform.position = new Vector3 (x, y, z);
		if (parent)
			o.transform.SetParent (parent.transform);
		return o;
	}

	static Text Label (string name, GameObject parent = null, bool active = true) {
		return Make (name, parent, active: active).AddComponent<Text> ();
	}

	static GameObject Animated (string name, float x = 0) {
		GameObject o = Make (name, x: x);
		o.AddComponent<Animation> ();
		return o;
	}

	// The chase camera of the mission text and the gameplay, with its three switch views.
	static SmoothFollow Chase (GameObject player) {
		// The MainCamera tag is what Camera.main and FindWithTag look for; the camera sits at (0,
		// 10, -10).
		GameObject cam = Make ("MainCamera", tag: "MainCamera", y: 10, z: -10);
		cam.AddComponent<Camera> ();
		SmoothFollow follow = cam.AddComponent<SmoothFollow> ();
		follow.selectedPlayer = new [] { player };
		follow.cameraSwitchView = new Transform[3];
		for (int i = 0; i < 3; i++)
			follow.cameraSwitchView[i] = Make ("View" + (i + 1), x: 10 * i - 10, y: 2, z: 30).transform;
		return follow;
	}

	static void MainMenu () {
		mainmenu menu = Make ("MainMenu").AddComponent<mainmenu> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.exitPanel = Make ("ExitPanel", active: false);
		GameObject bus = Make ("ShowBus");
		bus.AddComponent<BusRotator> ();
		for (int i = 1; i <= 4; i++)
			Make ("Wheel" + i, bus).AddComponent<tyrerotate> ();
		GameObject cam = Make ("MenuCamera", tag: "MainCamera", y: 2, z: -10);
		cam.AddComponent<Camera> ();
		livemenuscript live = cam.AddComponent<livemenuscript> ();
		live.target = bus;
		live.translateX = 0.05f;
		live.y = 1;
	}

	static void Settings () {
		VehicleSelection choice = Make ("VehicleSelection").AddComponent<VehicleSelection> ();
		choice.gameObject.AddComponent<AudioSource> ();
		choice.GOList = new [] { Make ("Train1"), Make ("Train2"), Make ("Train3") };
		choice.btnNext = Make ("Next");
		choice.playerCoinText = Label ("Cash");
		choice.VehicleCoinText = Label ("Price");
	}

	static void LevelSelection () {
		LevelSelection levels = Make ("LevelSelection").AddComponent<LevelSelection> ();
		levels.gameObject.AddComponent<AudioSource> ();
		levels.bg = Make ("Bg");
		levels.loading = Make ("Loading", active: false);
		levels.levelsContent = new GameObject[10];
		// Level1 to Level10 are labelled 1 to 10 and start hidden under Bg with their Button
		// disabled; levelsContent[0] is Level1.
		for (int i = 0; i < 10; i++) {
			Text button = Label ("Level" + (i + 1), levels.bg, false);
			button.text = "" + (i + 1);
			button.gameObject.AddComponent<Button> ().enabled = false;
			levels.levelsContent[i] = button.gameObject;
		}
	}

	static void MissionStatement () {
		AnimSceneController scene = Make ("MissionStatement").AddComponent<AnimSceneController> ();
		scene.gameObject.AddComponent<AudioSource> ();
		scene.mainCamera = Chase (Make ("Bus", z: 10)).gameObject;
		scene.missionPanel = Make ("MissionPanel", active: false);
		scene.missionText = Label ("MissionText", scene.missionPanel, false);
		scene.fadePanel = Make ("FadePanel", active: false);
		// Fully transparent black, so the fade panel shows nothing even once activated.
		scene.fadePanel.AddComponent<Image> ().color = new Color (0, 0, 0, 0);
		scene.loadingPanel = Make ("LoadingPanel", active: false);
	}

	static void GamePlay () {
		// Scripts reach the two controllers through the tags GameController and GameController2,
		// and the controllers point at each other through gpc and gpuiScript.
		GameObject ui = Make ("GameController", tag: "GameController");
		GamePlayUIController gpui = ui.AddComponent<GamePlayUIController> ();
		ui.AddComponent<AudioSource> ();
		// A disabled script gets no Start or Update from the frame loop until something enables
		// it.
		ui.AddComponent<accelerometerController> ().enabled = false;
		ui.AddComponent<SteeringWheelCanvas> ().enabled = false;
		gpui.tc = ui.AddComponent<TimeController> ();
		GameObject game = Make ("GameController2", tag: "GameController2");
		GamePlayController gpc = game.AddComponent<GamePlayController> ();
		game.AddComponent<AudioSource> ();
		gpui.scriptSetAll = game.AddComponent<SetAllForLevels> ();
		game.AddComponent<RaySentToCollectObj> ().enabled = false;
		gpui.gpc = gpc;
		gpc.gpuiScript = gpui;
		gpui.daySky = new Material ("DaySky");
		gpui.ambientColors = new GamePlayUIController.AmbientColors { colorDay = new GamePlayUIController.AmbientColors.ColorDay { r1 = 0.8f, g1 = 0.8f, b1 = 0.8f, a1 = 1 } };
		gpui.directionalLight = Make ("DirectionalLight", active: false);

		// RaySentToCollectObj finds the bus by the Player tag and uses its Rigidbody and
		// VehicleControl.
		GameObject bus = Make ("Bus", tag: "Player");
		bus.AddComponent<VehicleControl> ();
		bus.AddComponent<Rigidbody> ();
		bus.AddComponent<Collider> ();
		bus.AddComponent<AudioSource> ().mute = true;
		// The HealthBar Image is a top-level object, so Show prints it whenever it is partly
		// filled.
		bus.AddComponent<HurdleDetection> ().healthBar = Make ("HealthBar").AddComponent<Image> ();
		bus.AddComponent<MeshRenderer> ();
		BusSelectok skin = bus.AddComponent<BusSelectok> ();
		skin.b1 = new Material ("Train1");
		skin.b2 = new Material ("Train2");
		skin.b3 = new Material ("Train3");
		Make ("BusWheel", bus).AddComponent<tyrerotate> ();
		gpui.Player = bus;
		gpui.HeadLights = Make ("HeadLights", bus, active: false);
		Animated ("PCar").tag = "PCar";
		// The chase's SmoothFollow is disabled, and a VehicleCamera on the same MainCamera object
		// takes over with the same three views.
		SmoothFollow follow = Chase (bus);
		follow.enabled = false;
		VehicleCamera chase = follow.gameObject.AddComponent<VehicleCamera> ();
		chase.target = bus.transform;
		chase.cameraSwitchView = follow.cameraSwitchView;

		gpui.allPanels = gpc.allPanels = Make ("AllPanels");
		// Child order matters to the GetChild calls below: PausePanel is 0, FailPanel 1, WinPanel
		// 2 and CrashPanel 5.
		foreach (string name in new [] { "PausePanel", "FailPanel", "WinPanel", "Panel3", "Panel4", "CrashPanel" })
			Make (name, gpui.allPanels, active: false);
		GameObject win = gpui.allPanels.transform.GetChild (2).gameObject;
		gpc.pointsText = Label ("PointsText", win);
		gpc.timeText = Label ("TimeText", win);
		gpui.NextLvlBtn = Make ("NextLevel", win);
		gpc.failText = Label ("FailText", gpui.allPanels.transform.GetChild (1).gameObject);
		gpc.crashText = Label ("CrashText", gpui.allPanels.transform.GetChild (5).gameObject);
		gpui.insText = Label ("InsText");
		gpui.cashText = Label ("CashText");
		gpui.fadePanel = Make ("FadePanel", active: false);
		gpui.fadePanel.AddComponent<Image> ().color = new Color (0, 0, 0, 0);
		gpui.gameControls = Make ("GameControls", active: false);
		gpui.arrowLeft = Make ("ArrowLeft", gpui.gameControls, active: false);
		gpui.arrowRight = Make ("ArrowRight", gpui.gameControls, active: false);
		gpui.steering = Make ("Steering", gpui.gameControls, active: false);
		gpui.vehicleControls = Make ("VehicleControls", active: false);
		gpui.miniMapObjs = Make ("MiniMapView", active: false);
		gpui.CheckListBg = Make ("CheckListBg");
		gpui.lvlsImages = Make ("LvlsImages");

		// Ten levels: two pick-up bays with an item beside each, the bill bay and the exit.
		gpc.levelObjects = Make ("Levels");
		TargetPod pod = Make ("Arrow").AddComponent<TargetPod> ();
		for (int i = 1; i <= 10; i++) {
			Make ("CheckList" + i, gpui.CheckListBg, active: false);
			Make ("LvlImage" + i, gpui.lvlsImages, active: false);
			GameObject level = Make ("Level" + i, gpc.levelObjects);
			GameObject[] bays = new GameObject[3];
			for (int b = 0; b < 3; b++) {
				// In every level, Bay1 at z 20 starts active, and Bay2 at z 40 and Bill at z 60
				// start hidden, all at x 5.
				bays[b] = Make (b < 2 ? "Bay" + (b + 1) : "Bill", level, active: b == 0, x: 5, z: 20 * b + 20);
				if (b < 2)
					Make ("Item" + (b + 1), level, "CollectObj", x: 8, y: 1, z: 20 * b + 20).AddComponent<Collider> ();
			}
			// All three bays share one array, and each holds itself as carRef.
			foreach (GameObject bay in bays) {
				ParkingInside parking = bay.AddComponent<ParkingInside> ();
				parking.tpark = bays;
				parking.carRef = bay;
			}
			Make ("Exit", level, z: 100).AddComponent<WinCondition> ().gpc = gpc;
			// Reflection fills the TargetPod field arrowTargetL1 to arrowTargetL10 with the array
			// the level's bays share.
			typeof (TargetPod).GetField ("arrowTargetL" + i).SetValue (pod, bays);
		}

		Make ("HurdleGate").AddComponent<HurdleDown> ().hurdleDown = Animated ("Hurdle");
		Make ("MallGate").AddComponent<BarrierOpenMall> ().barrier = Animated ("Barrier");
		foreach (string name in new [] { "CookiesGroup", "VegGroup", "FruitsGroup", "CerealGroup" }) {
			RackUpDown rack = Animated (name).AddComponent<RackUpDown> ();
			rack.btnUp = Make (name + "Up");
			rack.btnDown = Make (name + "Down");
		}
		Make ("Wall", z: -30).AddComponent<Collider> ();
		// The crate carries the GOverObj tag and sits behind the wall, at z -40.
		Make ("Crate", tag: "GOverObj", z: -40).AddComponent<Collider> ();
		MoveToTarget walker = Animated ("Walker", -10).AddComponent<MoveToTarget> ();
		walker.targetToMove = Make ("WalkerTarget", x: -10, z: 10).transform;
		GameObject map = Make ("MiniMap");
		// Not tagged MainCamera, so Camera.main still gives the chase camera; it follows the bus.
		map.AddComponent<Camera> ().orthographicSize = 30;
		map.AddComponent<FollowTarget> ().target = bus.transform;
		map.AddComponent<MiniMapZoom> ();
	}
}
