// The start of Mountain Jeep: it does Unity's part. It builds the scenes "MainMenu", "GamePlay" and
// "TimeBonus" as the scripts' fields ask, in the state of a new install, loads the one that the first
// argument names (MainMenu by default) and reads the player's input from standard input, a command a line:
//   click NAME | key NAME | wait SECONDS | enter NAME | send NAME METHOD [INT] | show
// Arguments after the scene tell of the device: offline (no internet), no-unity-ads (Unity Ads unsupported),
// ad-click (the player clicks each AdMob interstitial, which leaves the game, then comes back and closes it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The three car names, in one order shared by the menu's car objects, both scenes' cars and the
/// menu's `jeeps` array. PlayUI maps the stored choice 1, 2 or 3 to these same three in this order.
/// </summary>
static class Program
{
	static readonly string [] Cars = { "Jeep", "HummerRed", "HummerYellow" };

	/// <summary>
	/// Flags are matched anywhere in args, but args[0] is always taken as the scene. A flag given
	/// first becomes a scene name that Load reports as not registered, so the tests pass "MainMenu
	/// offline".
	/// </summary>
	static void Main (string [] args)
	{
		if (args.Contains ("offline"))
			Application.internetReachability = NetworkReachability.NotReachable;
		Advertisement.isSupported = !args.Contains ("no-unity-ads");
		InterstitialAd.clicked = args.Contains ("ad-click");
		Engine.Register ("MainMenu", MainMenuScene);
		Engine.Register ("GamePlay", GamePlayScene);
		Engine.Register ("TimeBonus", TimeBonusScene);
		Application.LoadLevel (args.Length > 0 ? args [0] : "MainMenu");
		// LoadLevel only records the name. This first Frame builds the scene, wakes it, and runs
		// every Start and one Update before any command is read.
		Engine.Frame ();
		// The loop runs one command and then one frame for each line. It ends when standard input
		// closes or Application.Quit sets Engine.quit. A command's exception, such as a missing
		// word or a bad number, is logged by Engine.Run and the loop goes on.
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null; Engine.Frame ())
			Engine.Run (() => Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)));
	}

	static void Command (string [] words)
	{
		switch (words.FirstOrDefault ()) {
		case null:
			break;
		case "click":
			// Find sees only objects active in the hierarchy, so a button on a hidden panel is
			// ignored silently, as a disabled one is.
			var button = GameObject.Find (words [1])?.GetComponent<Button> ();
			if (button != null && button.enabled)
				button.onClick ();
			break;
		case "key":
			// The key stays down until the end of the frame that the main loop runs right after
			// this command, so each running script's Update sees it once.
			Engine.Press (Enum.Parse<KeyCode> (words [1]));
			break;
		case "wait":
			// The main loop adds one frame after every command, so this loop runs one fewer. For
			// example, wait 2.5 is round(2.5 × 16) = 40 frames: 39 here plus the loop's one. A
			// wait shorter than half a frame still gets that one frame.
			for (int frames = (int)Math.Round (float.Parse (words [1]) / Engine.FrameTime); frames > 1; frames--)
				Engine.Frame ();
			break;
		case "enter":
			var trigger = GameObject.Find (words [1]);
			// The implicit bool is false for a null or destroyed object. Touch calls
			// OnTriggerEnter on the trigger's scripts first, then on the first active object
			// tagged Player.
			if (trigger)
				Engine.Touch (GameObject.FindGameObjectWithTag ("Player"), trigger);
			else
				Console.Error.WriteLine (words [1] + " is not in the scene");
			break;
		case "send":
			// The optional fourth word is passed as a boxed int, and as null when absent.
			// SendMessage logs an error when no script on the object has the method.
			GameObject.Find (words [1]).SendMessage (words [2], words.Length > 3 ? int.Parse (words [3]) : null);
			break;
		case "show":
			// Objects are listed parent before children, with two spaces per ancestor. A Text adds
			// ": " and its string; otherwise a disabled Button adds " (disabled)". The tests match
			// these lines exactly.
			foreach (var g in Engine.Objects ().Where (g => g.activeInHierarchy)) {
				int depth = 0;
				for (var t = g.transform.parent; t != null; t = t.parent)
					depth++;
				var text = g.GetComponent<Text> ();
				// With no Button the comparison is null == false, which is false, so only a real
				// disabled button is marked.
				var disabled = g.GetComponent<Button> ()?.enabled == false;
				Console.WriteLine (new string (' ', 2 * depth) + g.name + (text != null ? ": " + text.text : disabled ? " (disabled)" : ""));
			}
			break;
		default:
			Console.Error.WriteLine ("unknown command: " + words [0]);
			break;
		}
	}

	/// <summary>
	/// The parent is set before SetActive so that activeInHierarchy sees the real tree. Scripts are
	/// added after Make returns, so this Wake finds none; they get Awake from Engine.Load once the
	/// whole scene is built and wired.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	static Button Click (string name, GameObject parent, params Action [] handlers)
	{
		// Handlers are appended to onClick and run in the order given.
		var button = Make (name, parent).AddComponent<Button> ();
		foreach (var handler in handlers)
			button.onClick += handler;
		return button;
	}

	// Gives each public field of a script the object named after it (any case), or the component of that
	// type on it; an array gets the objects that `arrays` names for it ("Parent/Child" for a child).
	static void Wire (MonoBehaviour script, Dictionary<string, string []> arrays = null)
	{
		// Only public instance fields are set, so static fields such as PlayUI.instance are left
		// alone.
		foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			if (type == typeof (Material) || type == typeof (AudioMixer)) {
				var asset = (UnityEngine.Object)Activator.CreateInstance (type);
				asset.name = field.Name;
				field.SetValue (script, asset);
			} else if (field.FieldType.IsArray) {
				// Every array field of a wired script needs an entry in `arrays`, or this lookup
				// throws.
				var names = arrays [field.Name];
				var array = Array.CreateInstance (type, names.Length);
				for (int i = 0; i < names.Length; i++)
					array.SetValue (Named (names [i], type), i);
				field.SetValue (script, array);
			} else if (typeof (UnityEngine.Object).IsAssignableFrom (type))
				field.SetValue (script, Named (field.Name, type));
		}
	}

	static object Named (string path, Type type)
	{
		var names = path.Split ('/');
		// The search takes the first object in scene order, active or not, whose name matches the
		// first part ignoring case. Each further part is then followed to a child with exactly
		// that name: "Level3/LockImage" gives the LockImage under the Level3 button. With no
		// match, First throws.
		var g = Engine.Objects ().First (o => string.Equals (o.name, names [0], StringComparison.OrdinalIgnoreCase));
		foreach (var child in names.Skip (1))
			g = g.transform.Find (child).gameObject;
		// For a component type, the result is the first component assignable to it, or null.
		return type == typeof (GameObject) ? g : g.GetComponent (type);
	}

	static void MainMenuScene ()
	{
		// The MainMenu object is made first so that `menu` exists for every handler below. Menu
		// puts the click sound ahead of each button's own handler.
		var menu = Make ("MainMenu").AddComponent<MainMenu> ();
		Button Menu (string name, GameObject parent, Action handler) => Click (name, parent, menu.OnButtonClickSoundEffect, handler);

		var canvas = Make ("MainCanvas");
		var main = Make ("MainMenuPanel", canvas);
		Menu ("Play", main, menu.OnPlayClick);
		Menu ("FreeMode", main, menu.OnFreeModeClick);
		Menu ("Settings", main, menu.SettingActive);
		Menu ("Quit", main, menu.QuitActive);
		Menu ("MoreGames", main, menu.OnMoreGamesClick);
		Menu ("RateUs", main, menu.OnRateUsClick);
		Menu ("AdGame", main, menu.OnAdGameBtnClick);
		Menu ("UnlockAll", main, menu.LockCarsAndLevels);

		var levels = Make ("LevelsPanel", canvas, false);
		var levelNames = Enumerable.Range (1, 15).Select (n => "Level" + n).ToArray ();
		for (int n = 1; n <= levelNames.Length; n++) {
			// Each pass gets its own copy of n. A lambda that captured n itself would see its
			// final value, 16, for all fifteen buttons.
			int level = n;
			var button = Menu (levelNames [n - 1], levels, () => menu.OpenLevel (level));
			// At the start only Level1 is enabled, Level2 to Level15 show their LockImage, and
			// only Level1 to Level8 are visible.
			button.enabled = n == 1;
			Make ("LockImage", button.gameObject, n > 1);
			button.gameObject.SetActive (n <= 8);
		}
		Menu ("NextLevelbtn", levels, menu.OnNextLevelButtonClick);
		Menu ("BackLevelBtn", levels, menu.OnBackLevelButtonClick).gameObject.SetActive (false);
		Menu ("LevelsBack", levels, menu.OnLevelsPanelBackClick);

		var freeMode = Make ("FreeModePanel", canvas, false);
		Menu ("GreenEnvironment", freeMode, menu.OnGreenEnvironmentClick);
		Menu ("GreenFogEnvironment", freeMode, menu.OnGreenFogEnvironmentClick).enabled = false;
		Menu ("SnowEnvironment", freeMode, menu.OnSnowEnvironmentClick).enabled = false;
		Make ("FogEnvironmentUnlockText", freeMode);
		Make ("SnowEnvironmentUnlockText", freeMode);
		Menu ("FreeModeBack", freeMode, menu.OnFreeModeBackClick);

		var settings = Make ("SettingPanel", canvas, false);
		Menu ("Sound", settings, menu.musicOnff);
		Make ("SpeakerOn", settings);
		Make ("SpeakerOff", settings, false);
		Menu ("SettingBack", settings, menu.BackActive);

		var exit = Make ("ExitPanel", canvas, false);
		Menu ("Yes", exit, () => menu.OnYesNoBtnClick (1));
		Menu ("No", exit, () => menu.OnYesNoBtnClick (0));

		// The car selection is a root, not under MainCanvas, so show lists its buttons one level
		// deep.
		var selection = Make ("JeepSelectionCanvas", null, false);
		Menu ("NextJeep", selection, menu.OnNextJeepClick);
		Menu ("BackJeep", selection, menu.OnBackJeepClick);
		Menu ("PlayBtn", selection, menu.OnJeepSelectionPlayClick);
		Menu ("JeepSelectionBack", selection, menu.OnJeepSelectionPanelBackClcik);
		Make ("LockImageForCar", selection, false);
		Make ("HummerRedUnlockText", selection, false);
		Make ("HummerYellowUnlockText", selection, false);

		Make ("LoadingPanel", null, false);
		Make ("LoadingText", null, false);
		Make ("Light").AddComponent<AudioSource> ();
		Action [] iconClicks = { menu.onADIcon1Click, menu.onADIcon2Click, menu.onADIcon3Click };
		for (int n = 1; n <= 3; n++) {
			// Only the first ad icon group starts active; both icons of a group call the same
			// handler.
			var icons = Make ("Ads_Icons" + n, null, n == 1);
			Menu ("AdIcon" + n + "A", icons, iconClicks [n - 1]);
			Menu ("AdIcon" + n + "B", icons, iconClicks [n - 1]);
		}
		foreach (var car in Cars)
			Make (car, null, false, "Jeep");
		Make ("Ads_Manager").AddComponent<Ads_Manager> ();
		Wire (Make ("GameQuit").AddComponent<GameQuit> ());

		// Wiring comes last because Named finds only objects that already exist. The table maps
		// each array field to the objects it lists, in order.
		Wire (menu, new Dictionary<string, string []> {
			["jeeps"] = Cars,
			["LevelButtons"] = levelNames,
			["LockButtons"] = levelNames.Select (level => level + "/LockImage").ToArray (),
			["Environments"] = new [] { "GreenFogEnvironment", "SnowEnvironment" },
			["adIcons"] = new [] { "AdIcon1A", "AdIcon1B" },
			["adIcons2"] = new [] { "AdIcon2A", "AdIcon2B" },
			["adIcons3"] = new [] { "AdIcon3A", "AdIcon3B" },
		});
	}

	static void GamePlayScene ()
	{
		// The three cars are built hidden and tagged Player, so Load's Wake skips them. PlayUI's
		// Awake shows the stored car, and that SetActive wakes its GamePlay. With nothing stored,
		// no car becomes active.
		foreach (var name in Cars) {
			var car = Make (name, null, false, "Player");
			car.AddComponent<GamePlay> ();
			car.AddComponent<Rigidbody> ();
			car.AddComponent<RCC_CarControllerV3> ();
			car.AddComponent<Collider> ();
			Make ("Snow", car, false);
		}
		var playUI = Make ("PlayUI").AddComponent<PlayUI> ();
		Make ("TimeLeft").AddComponent<Text> ();
		Make ("cam", null, false);
		Make ("rccCam");
		Make ("PlayPanel");
		Make ("LandSlidingAlertText", null, false);
		Make ("TurnText", null, false);
		Click ("CompleteNext", Make ("LevelCompletePanel", null, false), playUI.OnNextLevelBtnClick);
		Click ("FailNext", Make ("LevelFailPanel", null, false), playUI.OnNextLevelBtnClick);
		var startPositions = Enumerable.Range (0, 5).Select (n => "LevelStartPos" + n).ToArray ();
		foreach (var name in startPositions)
			Make (name);
		Make ("Road1", null, false).AddComponent<MeshRenderer> ();
		Make ("Road2", null, false).AddComponent<MeshRenderer> ();
		Make ("Ads_Icons1", null, false);
		Make ("Ads_Icons2", null, false);
		var stones = new Dictionary<string, string []> {
			["Stone"] = new [] { "StoneA", "StoneB" },
			["Stone2"] = new [] { "Stone2A", "Stone2B" },
			["Stone3"] = new [] { "Stone3A", "Stone3B" },
		};
		foreach (var name in stones.Values.SelectMany (names => names)) {
			var stone = Make (name).AddComponent<Rigidbody> ();
			stone.isKinematic = true;
			stone.useGravity = false;
		}
		Make ("WaterFall", null, true, "WaterFall");
		foreach (var name in new [] { "CheckPoint", "Finish", "LandSlidingAlert", "BaseCollider", "Turn", "LandSliding", "LandSliding2", "LandSliding3" })
			Make (name, null, true, name == "CheckPoint" ? "checkPoint" : name).AddComponent<Collider> ();

		// LevelStartPos is added only after the stone loop so its names are not built again as
		// stones. The table then serves each car's GamePlay.
		stones ["LevelStartPos"] = startPositions;
		foreach (var car in Cars)
			Wire ((GamePlay)Named (car, typeof (GamePlay)), stones);
		Wire (playUI);
	}

	static void TimeBonusScene ()
	{
		Make ("Player", null, true, "Player").AddComponent<Collider> ();
		Make ("TimeText", null, true, "TimeText").AddComponent<Text> ();
		var bonus = Make ("TimeBonus");
		bonus.AddComponent<GetTime> ();
		bonus.AddComponent<Collider> ();
	}
}
