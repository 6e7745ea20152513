// Plays each job of the game through the example host and checks what it leaves behind.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests share static state: the console writer, PlayerPrefs, Time.timeScale and static game
/// fields such as HurdleDetection.health. The constructor resets part of that state for each test,
/// and some tests reset more themselves.
/// </summary>
public class GameTests {
	/// <summary>
	/// Collects everything the host prints across every Play call in one test. Play slices off only
	/// the newest part.
	/// </summary>
	StringWriter output = new StringWriter ();
	/// <summary>
	/// Passed to Program.Start each time Play opens a scene. A test must change it before its first
	/// Play for it to take effect, as the Android test does.
	/// </summary>
	RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

	/// <summary>
	/// xUnit builds a new instance for each Fact, so these resets run before every test rather than
	/// once per class.
	/// </summary>
	public GameTests () {
		// Sends console output to this test's writer, so lines such as "ad: ...", "url: ...",
		// "quit" and "vibrate" can be asserted.
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		// Pause, fail and crash leave the time scale at 0. Restoring it here keeps a later test's
		// waits from standing still.
		Time.timeScale = 1;
		// A static flag on the menu script survives between tests. Clearing it makes each test
		// begin as a first visit to the menu.
		mainmenu.isBack = false;
	}

	// Starts the scene (none: goes on in the open one), runs the lines and returns what they printed.
	string Play (string scene, params string[] lines) {
		// The length before the call marks where this call's output begins. Earlier calls in the
		// same test are excluded from the returned text.
		int from = output.ToString ().Length;
		if (scene != null)
			Program.Start (scene, platform);
		foreach (string line in lines)
			Program.Run (line);
		// Example: if 40 characters were printed before and the lines add "ad: showAd exit\n",
		// only that new line is returned.
		return output.ToString ().Substring (from);
	}

	static GameObject Obj (string name) { return Host.objects.Find (o => o.name == name); }

	/// <summary>
	/// activeInHierarchy is false when the object or any parent is inactive. This checks whether
	/// the object is really shown, not just its own flag.
	/// </summary>
	static bool On (string name) { return Obj (name).activeInHierarchy; }

	static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }

	/// <summary>
	/// Splits on newlines and trims each piece before an exact comparison. A line that only
	/// contains the text elsewhere is not counted. Example: "ad: showAd exit\nx\n" gives 1 for "ad:
	/// showAd exit".
	/// </summary>
	static int Count (string text, string line) { return text.Split ('\n').Count (l => l.Trim () == line); }

	/// <summary>
	/// Passes when the object's forward axis points at the point within a small angle.
	/// </summary>
	static void Aims (string name, Vector3 point) {
		Transform t = Obj (name).transform;
		Vector3 f = t.rotation * Vector3.forward, d = point - t.position;
		// The dot product of the unit forward vector with d, divided by d's length, is the cosine
		// of the angle between them. Requiring more than 0.999 allows about 2.6 degrees of error.
		Assert.True ((f.x * d.x + f.y * d.y + f.z * d.z) / d.magnitude > 0.999f, name + " does not face the point");
	}

	[Fact]
	public void SessionReachesGameplayOfTheChosenLevel () {
		// Walks the whole menu chain in one call. The 3-second wait lets MissionStatement run its
		// timed steps before OK is pressed.
		Play ("MainMenu", "MainMenu OnBtnPlay", "VehicleSelection ButtonNext", "LevelSelection OnBtnLevel1", "wait 3", "MissionStatement OnButtonOK");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.True (On ("Level1"));
		Assert.False (On ("Level2"));
	}

	[Fact]
	public void PlayOpensVehicleChoiceAndTheNextMenuVisitShowsTheInterstitial () {
		string text = Play ("MainMenu", "MainMenu OnBtnPlay");
		Assert.Equal ("Settings", Application.loadedLevelName);
		// The ad calls must appear in exactly this order and be adjacent: banner setup, two
		// preloads, then showing the banner.
		Assert.Contains ("ad: initBanner banner eBottomCenter\nad: loadAd gameplay-end\nad: loadAd exit\nad: showBanner\n", text);
		Assert.DoesNotContain ("showAd gameplay-end", text);
		// The interstitial is held back on the first menu visit and shown only when the player
		// comes back from vehicle choice.
		Assert.Contains ("ad: showAd gameplay-end", Play (null, "VehicleSelection ButtonBack"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeShowsTheExitPanelOnceUntilNo () {
		// Two presses in a row still show the exit ad once. A second Escape while the panel is
		// open does not repeat it.
		string text = Play ("MainMenu", "key Escape", "key Escape");
		Assert.True (On ("ExitPanel"));
		Assert.Equal (1, Count (text, "ad: showAd exit"));
		Play (null, "MainMenu OnBtnNo");
		Assert.False (On ("ExitPanel"));
		// After No closes the panel, Escape shows it again with a fresh ad.
		Assert.Equal (1, Count (Play (null, "key Escape"), "ad: showAd exit"));
		Assert.True (On ("ExitPanel"));
		Assert.Contains ("quit\n", Play (null, "MainMenu OnBtnYes"));
		Assert.True (Host.quit);
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenTheirLinks () {
		string text = Play ("MainMenu", "MainMenu OnBtnMoreApps", "MainMenu OnBtnFeedBack");
		Assert.Contains ("url: https://play.google.com/store/apps/developer?id=Sample+Studio\nurl: mailto:?subject=Feedback\n", text);
	}

	[Fact]
	public void VehicleChoiceStepsThroughTheTrainsAndLocksThePricedOnes () {
		Play ("Settings", "VehicleSelection ShowNext");
		// ShowNext from the start moves to the second train, stored as VehicleNo 1. VehicleNo
		// counts from 0, so Train1 is 0.
		Assert.Equal (new [] { false, true, false }, new [] { On ("Train1"), On ("Train2"), On ("Train3") });
		Assert.Equal (1, PlayerPrefs.GetInt ("VehicleNo"));
		Assert.Equal ("Cash: $0", Text ("Cash"));
		Assert.Equal ("Unlock this Train with $800", Text ("Price"));
		Assert.False (On ("Next"));
		// The arrow key needs a frame (the 0.02 wait) before the price label updates. It moves on
		// to Train3, priced at $1400.
		Play (null, "key RightArrow", "wait 0.02");
		Assert.Equal ("Unlock this Train with $1400", Text ("Price"));
		Play (null, "VehicleSelection ShowNext");
		// From the last train, ShowNext wraps to index 0. The free first train turns Next back on.
		Assert.Equal (0, PlayerPrefs.GetInt ("VehicleNo"));
		Assert.True (On ("Next"));
		Play (null, "key LeftArrow");
		// LeftArrow from index 0 wraps backward to the last train, index 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("VehicleNo"));
		Assert.True (On ("Train3"));
		PlayerPrefs.SetInt ("TotalCash", 800);
		// With 800 cash, stepping left to Train2 ($800) shows it as affordable: the price text
		// empties and Next appears.
		Play (null, "key LeftArrow", "wait 0.02");
		Assert.True (On ("Next"));
		Assert.Equal ("", Text ("Price"));
		Play (null, "VehicleSelection ButtonNext");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ShowcaseTurnsTheBusAndCirclesTheCamera () {
		Play ("MainMenu", "wait 1");
		Assert.Equal (25.5f, Obj ("ShowBus").transform.eulerAngles.y, 0.01f);
		Assert.NotEqual (Quaternion.identity, Obj ("Wheel1").transform.rotation);
		Assert.True (Obj ("MenuCamera").transform.position.x > 2);
		Aims ("MenuCamera", new Vector3 (0, 1, 0));
	}

	[Fact]
	public void LevelChoiceOpensTheUnlockedLevelsAndLoadsTheMission () {
		// On a desktop platform, Escape here shows the selection ad but does not leave the scene.
		string text = Play ("LevelSelection", "key Escape");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (On ("Level1") && Obj ("Level1").GetComponent<Button> ().enabled);
		Assert.False (On ("Level2"));
		Assert.Contains ("ad: showAd selection", text);
		Assert.DoesNotContain ("android", text);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		// These are held before the click, which loads MissionStatement, so the old scene's panels
		// can still be checked afterward. activeSelf is used because their parents may be off.
		GameObject loading = Obj ("Loading"), bg = Obj ("Bg");
		Play (null, "LevelSelection OnBtnLevel1");
		Assert.True (loading.activeSelf && !bg.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("MissionStatement", Application.loadedLevelName);
		Play ("LevelSelection", "LevelSelection OnBtnBack");
		Assert.Equal ("Settings", Application.loadedLevelName);
	}

	[Fact]
	public void LevelChoiceOnAndroidCallsTheExitDialogAndEscapeGoesBack () {
		platform = RuntimePlatform.Android;
		// A stored value above the level count is expected to be clamped. 11 comes back as 10, and
		// the tenth level button is shown.
		PlayerPrefs.SetInt ("LevelOpen", 11);
		string text = Play ("LevelSelection");
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (On ("Level10"));
		Assert.Contains ("android: com.unity.exitdialog.MainActivity.instance\nandroid: com.unity.exitdialog.MainActivity.instance().CreateExitDialog\n", text);
		Play (null, "key Escape");
		Assert.Equal ("VehicleSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MissionTextTypesItselfAndOkLoadsGameplay () {
		PlayerPrefs.SetInt ("LevelNo", 4);
		// The mission panel is still hidden at 2.7 seconds. By 2.9 seconds the text has started
		// typing with its first letter.
		Play ("MissionStatement", "wait 2.7");
		Assert.False (On ("MissionPanel"));
		Play (null, "wait 0.2");
		Assert.True (On ("MissionText"));
		Assert.Equal ("T", Text ("MissionText"));
		Assert.Same (Obj ("Bus").transform, Obj ("MainCamera").GetComponent<SmoothFollow> ().target);
		Play (null, "wait 1");
		// One second after "T", eleven characters are shown. That is about ten letters added per
		// second.
		Assert.Equal ("Time to do ", Text ("MissionText"));
		Play (null, "wait 7");
		// Seven more seconds are enough for the whole sentence to finish typing.
		Assert.Equal ("Time to do some grocery shopping by going through this drive thru supermarket.", Text ("MissionText"));
		GameObject loading = Obj ("LoadingPanel"), fade = Obj ("FadePanel");
		Play (null, "MissionStatement OnButtonOK");
		Assert.True (loading.activeSelf && fade.activeSelf);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void GameplayStartsTheChosenLevelAndShowsItsControls () {
		PlayerPrefs.SetInt ("LevelNo", 2);
		PlayerPrefs.SetInt ("ControlNo", 1);
		PlayerPrefs.SetInt ("TotalCash", 300);
		PlayerPrefs.SetInt ("pod", 2);
		Play ("GamePlay");
		Assert.True (On ("Level2") && On ("CheckList2") && On ("LvlImage2") && On ("DirectionalLight"));
		Assert.False (On ("Level1") || On ("CheckList1"));
		Assert.Equal ("DaySky", RenderSettings.skybox.name);
		Assert.Equal (0.8f, RenderSettings.ambientLight.g);
		Assert.Equal ("$ 300", Text ("CashText"));
		Assert.Equal ("Follow the arrow and park in the marked bay.", Text ("InsText"));
		// Starting GamePlay resets the stored "pod" from 2 to 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("pod"));
		// The controls appear in stages. The steering wheel is on at 0.5 seconds, and the vehicle
		// controls and mini map only by 1 second.
		Play (null, "wait 0.5");
		Assert.True (On ("Steering") && Obj ("GameController").GetComponent<SteeringWheelCanvas> ().enabled);
		Assert.False (On ("ArrowLeft") || On ("VehicleControls"));
		Play (null, "wait 0.5");
		Assert.True (On ("VehicleControls") && On ("MiniMapView"));
		Assert.False (Obj ("Bus").GetComponent<AudioSource> ().mute);
	}

	[Fact]
	public void GameplayWithoutALevelReloadsAtLevelOne () {
		// With no LevelNo stored, the scene sets LevelNo to 1 and loads itself again. That is why
		// "scene: GamePlay" is printed twice.
		string text = Play ("GamePlay", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (2, Count (text, "scene: GamePlay"));
		Assert.True (On ("Level1"));
	}

	[Fact]
	public void TiltSteersTheBus () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		PlayerPrefs.SetInt ("ControlNo", 2);
		Play ("GamePlay", "wait 0.5", "tilt 0.4 0 0");
		Assert.Equal (0.6f, VehicleControl.steerAmount, 0.0001f);
	}

	[Fact]
	public void PauseResumeLightsAndTheLevelButtons () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		Play ("GamePlay", "wait 1", "key Escape");
		// Pausing sets the static paused flag, freezes time with a scale of 0, and hides the
		// controls.
		Assert.True (On ("PausePanel") && TimeController.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.False (On ("GameControls"));
		Play (null, "GameController OnButtonResumeLevel", "wait 1", "GameController OnBtnLights");
		Assert.False (On ("PausePanel"));
		Assert.True (On ("GameControls") && On ("HeadLights"));
		Play (null, "GameController OnBtnLights");
		Assert.False (On ("HeadLights"));
		// Dirty values are placed in these statics so the restart below can be seen resetting
		// every one of them.
		GamePlayUIController.lvlPoints = 100;
		HurdleDetection.health = 10;
		ParkingInside.x = ParkingInside.y = 1;
		Play (null, "GameController OnButtonRestartLevel");
		Assert.Equal ("MissionStatement", Application.loadedLevelName);
		// After a restart, points and both ParkingInside values are 0 and health is back to 100.
		Assert.Equal (new [] { 0, 100, 0, 0 }, new [] { GamePlayUIController.lvlPoints, HurdleDetection.health, ParkingInside.x, ParkingInside.y });
		Play ("GamePlay", "GameController OnButtonMainMenu");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// Next level adds one to LevelNo (1 becomes 2) and goes through MissionStatement.
		Play ("GamePlay", "GameController OnButtonNextLevel");
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("MissionStatement", Application.loadedLevelName);
		// At level 10 the Next button is hidden. Calling its handler anyway leads to
		// LevelSelection instead.
		PlayerPrefs.SetInt ("LevelNo", 10);
		Play ("GamePlay");
		Assert.False (On ("NextLevel"));
		Play (null, "GameController OnButtonNextLevel");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MiniMapFollowsTheBusAndZoomsWithinItsLimits () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		// Pressing plus and then releasing it after zero time still leaves one frame of zoom. The
		// size moves to 31.
		Play ("GamePlay", "MiniMap OnBtnPlus 1", "MiniMap OnBtnPlus 0", "wait 0.1");
		Camera map = Obj ("MiniMap").GetComponent<Camera> ();
		Assert.Equal (31, map.orthographicSize);
		Play (null, "MiniMap OnBtnPlus 1", "wait 1");
		// Holding plus for a second stops at 60, the upper zoom limit. Holding minus for a second
		// stops at 10, the lower limit.
		Assert.Equal (60, map.orthographicSize);
		Play (null, "MiniMap OnBtnPlus 0", "MiniMap OnBtnMinus 1", "wait 1");
		Assert.Equal (10, map.orthographicSize);
		Obj ("Bus").transform.position = new Vector3 (3, 0, 4);
		Play (null, "wait 0.02");
		// The map camera copies the bus's x and z one frame later and keeps its own height of 7.5.
		Assert.Equal (new Vector3 (3, 7.5f, 4), map.transform.position);
	}

	[Fact]
	public void ArrowFollowsTheTargetNumber () {
		PlayerPrefs.SetInt ("LevelNo", 3);
		Play ("GamePlay");
		Aims ("Arrow", new Vector3 (5, 0, 20));
		// Changing "pod" mid-level makes the arrow turn to a different target after one frame.
		PlayerPrefs.SetInt ("pod", 2);
		Play (null, "wait 0.02");
		Aims ("Arrow", new Vector3 (5, 0, 60));
	}

	[Fact]
	public void HurdleAndBarrierOpenForThePlayerOnly () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		Play ("GamePlay");
		// Objects that are not the bus trigger no gate animation.
		Assert.DoesNotContain ("animation", Play (null, "HurdleGate OnTriggerEnter Wall", "MallGate OnTriggerEnter Wall"));
		Assert.Contains ("animation: Hurdle HurdleDown 0.85\n", Play (null, "HurdleGate OnTriggerEnter Bus"));
		Assert.Same (Obj ("View1").transform, Obj ("MainCamera").GetComponent<VehicleCamera> ().target);
		Assert.Contains ("animation: Hurdle HurdleDown -0.85\n", Play (null, "HurdleGate OnTriggerExit Bus"));
		// After the reverse play, the clip's time is expected to be 1.
		Assert.Equal (1, Obj ("Hurdle").GetComponent<Animation> ()["HurdleDown"].time);
		Assert.Contains ("animation: Barrier BarrierOpen 0.85\n", Play (null, "MallGate OnTriggerEnter Bus"));
		Assert.Contains ("animation: Barrier BarrierOpen -0.85\n", Play (null, "MallGate OnTriggerExit Bus"));
		Assert.Same (Obj ("Bus").transform, Obj ("MainCamera").GetComponent<VehicleCamera> ().target);
	}

	[Fact]
	public void CollisionsTakeHealthAndFailTheLevel () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		PlayerPrefs.SetInt ("TotalCash", 500);
		Play ("GamePlay", "wait 1");
		// The object is created so the collision line has something named EnemyBullet(Clone) to
		// hit. That hit must cost no health and cause no vibration.
		new GameObject ("EnemyBullet(Clone)");
		string text = Play (null, "Bus OnCollisionEnter EnemyBullet(Clone)");
		Assert.Equal (100, HurdleDetection.health);
		Assert.DoesNotContain ("vibrate", text);
		text = Play (null, "Bus OnCollisionEnter Wall");
		Assert.Equal (95, HurdleDetection.health);
		Assert.Contains ("vibrate\n", text);
		// Each wall hit costs 5. Health 95 out of 100 gives a fill of 0.95.
		Assert.Equal (0.95f, Obj ("HealthBar").GetComponent<Image> ().fillAmount);
		Assert.False (On ("FailPanel"));
		GamePlayUIController.lvlPoints = 100;
		Play (null, "Bus OnCollisionEnter Crate");
		Assert.True (On ("FailPanel"));
		Assert.False (On ("GameControls"));
		Assert.Equal (0, Time.timeScale);
		// Failing subtracts the level's points from the stored cash: 500 - 100 = 400.
		Assert.Equal (400, PlayerPrefs.GetInt ("TotalCash"));
		// Health is set again after the scene has started, so the wall hit sees 5 whatever the
		// start does. 5 - 5 = 0 fails the level.
		HurdleDetection.health = 5;
		Play ("GamePlay", "wait 1");
		HurdleDetection.health = 5;
		Play (null, "Bus OnCollisionEnter Wall");
		Assert.True (On ("FailPanel"));
	}

	[Fact]
	public void ParkingPicksUpTheItemsAndTheBillWinsTheLevel () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		Play ("GamePlay", "wait 1");
		GameObject bus = Obj ("Bus");
		// The bus is placed just short of the spot it snaps to below.
		bus.transform.position = new Vector3 (5, 0, 19);
		Play (null, "wait 0.02", "Bay1 OnTriggerStay Bus");
		Assert.False (bus.GetComponent<Rigidbody> ().isKinematic);
		Play (null, "Bay1 OnTriggerStay Bus");
		// The second stay snaps the bus to (5, 0, 20) and locks its physics and controls.
		Assert.Equal (new Vector3 (5, 0, 20), bus.transform.position);
		Assert.True (bus.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (bus.GetComponent<VehicleControl> ().active || On ("GameControls"));
		VehicleCamera chase = Obj ("MainCamera").GetComponent<VehicleCamera> ();
		// 1.6 seconds after parking, the chase camera has moved to the third view.
		string text = Play (null, "wait 1.6");
		Assert.Same (Obj ("View3").transform, chase.target);
		text = Play (null, "wait 1.8", "tap Bus");
		Assert.Contains ("animation: PCar LookLeft 0.95", text);
		Assert.True (On ("Bay2") && Obj ("GameController2").GetComponent<RaySentToCollectObj> ().enabled);
		Assert.False (On ("Bay1"));
		Assert.Equal (0, GamePlayUIController.lvlPoints);
		Play (null, "tap Item1", "wait 1");
		Assert.False (On ("Item1"));
		Assert.Equal (100, GamePlayUIController.lvlPoints);
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("pod"));
		Assert.False (bus.GetComponent<Rigidbody> ().isKinematic || Obj ("GameController2").GetComponent<RaySentToCollectObj> ().enabled);
		Assert.True (bus.GetComponent<VehicleControl> ().active && On ("GameControls"));
		Assert.Same (bus.transform, chase.target);
		Play (null, "Bay2 OnTriggerStay Bus", "wait 3.5", "tap Item2", "Bill OnTriggerStay Bus", "wait 4.5");
		Assert.False (chase.enabled);
		Assert.True (Obj ("MainCamera").GetComponent<SmoothFollow> ().enabled && On ("WinPanel"));
		// The two items are worth 100 each, so the reward shown is $200.
		Assert.Equal ("Cash Reward: $200", Text ("PointsText"));
	}

	[Fact]
	public void RackUpAndDownSwapTheirButtons () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		Assert.Contains ("animation: VegGroup RackUpVeg 0.85\n", Play ("GamePlay", "VegGroup OnBtnUp"));
		Assert.True (On ("VegGroupDown") && !On ("VegGroupUp"));
		Assert.Contains ("animation: VegGroup RackUpVeg -0.85\n", Play (null, "VegGroup OnBtnDown"));
		Assert.Equal (1, Obj ("VegGroup").GetComponent<Animation> ()["RackUpVeg"].time);
		Assert.True (On ("VegGroupUp") && !On ("VegGroupDown"));
	}

	[Fact]
	public void ReachingTheExitWinsAndOpensTheNextLevel () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		PlayerPrefs.SetInt ("LevelOpen", 1);
		// The win panel is not yet shown 0.9 seconds after reaching the exit, but it is by 1.0.
		Play ("GamePlay", "wait 1", "Exit OnTriggerEnter Bus", "wait 0.9");
		Assert.False (On ("WinPanel"));
		Play (null, "wait 0.1");
		Assert.True (On ("WinPanel"));
		Assert.False (On ("GameControls"));
		Assert.Equal ("Cash Reward: $0", Text ("PointsText"));
		// Elapsed time counts the whole level: 1 + 0.9 + 0.1 = 2 seconds.
		Assert.Equal ("Time Elapsed: 2 sec", Text ("TimeText"));
		// Winning level 1 with LevelOpen at 1 opens level 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Contains ("ad: showAd gameplay-end", Play (null, "wait 1"));
		// If a higher level is already open, winning level 1 leaves LevelOpen at 3 and does not
		// lower it.
		PlayerPrefs.SetInt ("LevelOpen", 3);
		Play ("GamePlay", "Exit OnTriggerEnter Bus", "wait 1");
		Assert.True (On ("WinPanel"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelOpen"));
	}

	[Fact]
	public void CrashShowsItsPanelAndTakesTheCashBack () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		PlayerPrefs.SetInt ("TotalCash", 300);
		Play ("GamePlay");
		GamePlayUIController.lvlPoints = 100;
		// A crash costs the level's points: 300 - 100 leaves 200 in TotalCash.
		Play (null, "GameController2 Crashed");
		Assert.True (On ("CrashPanel"));
		Assert.Equal ("Extreme damage done to the Bus. \n Try again by pressing the Restart.", Text ("CrashText"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalCash"));
	}

	[Fact]
	public void ChaseCameraFollowsDampedAndSwitchesViews () {
		Play ("MissionStatement");
		Assert.Equal (9.8f, Obj ("MainCamera").transform.position.y, 0.001f);
		SmoothFollow follow = Obj ("MainCamera").GetComponent<SmoothFollow> ();
		// Views are numbered from 1. The number 2 picks View2, and 4 falls back to the bus.
		Play (null, "MainCamera OnCameraSwitch 2");
		Assert.Same (Obj ("View2").transform, follow.target);
		Play (null, "MainCamera OnCameraSwitch 4");
		Assert.Same (Obj ("Bus").transform, follow.target);
		// With no number, the camera takes View1.
		Play (null, "MainCamera OnCameraSwitch");
		Assert.Same (Obj ("View1").transform, follow.target);
		// After 2 seconds of damping toward the bus, the camera sits almost above the origin and
		// looks at (0, 0, 10).
		Play (null, "MainCamera OnCameraSwitch 0", "wait 2");
		Vector3 p = follow.transform.position;
		Assert.Equal (0, p.x, 0.01f);
		Assert.Equal (0, p.z, 0.01f);
		Assert.InRange (p.y, 5, 5.1f);
		Aims ("MainCamera", new Vector3 (0, 0, 10));
	}

	[Fact]
	public void WalkerWalksToItsTargetAndStops () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		Assert.Contains ("animation: Walker Walk 1", Play ("GamePlay", "wait 1"));
		// After one second the walker has moved 1.836 along z, heading toward (-10, 0, 10).
		Assert.Equal (1.836f, Obj ("Walker").transform.position.z, 0.001f);
		Aims ("Walker", new Vector3 (-10, 0, 10));
		Play (null, "wait 6");
		// Six more seconds bring it exactly onto the target, with no overshoot.
		Assert.Equal (new Vector3 (-10, 0, 10), Obj ("Walker").transform.position);
	}

	[Fact]
	public void BusWearsTheChosenTrain () {
		PlayerPrefs.SetInt ("LevelNo", 1);
		// VehicleNo counts from 0, so 2 dresses the bus in the Train3 material.
		PlayerPrefs.SetInt ("VehicleNo", 2);
		Play ("GamePlay");
		Assert.Equal ("Train3", Obj ("Bus").GetComponent<MeshRenderer> ().material.name);
	}
}
