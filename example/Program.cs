// Example host on the Unity stand-in: builds the scenes a Unity editor would hold, runs the frames
// and plays the player's input, one command a line on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each scene in code by making GameObjects and adding components to them. Main then drives
/// Engine frames from commands read from standard input, printing what is on screen after each
/// command.
/// </summary>
public static class Program {
	static Sprite lockSprite = new Sprite{ name = "lock" };		// blank placeholders

	// The build settings, in their order.
	public static void Setup(){
		// The array index is Application.loadedLevel, so this order fixes the numbers: MainMenu 0,
		// Level1 1, Level2 2, Winning 3, GameOver 4. It must run before Engine.Load.
		Application.scenes = new (string, Action)[]{ ("MainMenu", MainMenu), ("Level1", Level1), ("Level2", Level2), ("Winning", Winning), ("GameOver", GameOver) };
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so everything made here
	/// belongs to the scene being loaded. y is always 0.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float z = 0f){
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0f, z);
		return go;
	}

	/// <summary>
	/// Every scene built through this gets a GotScore object whose Text and Animator the scripts
	/// and tests read.
	/// </summary>
	static GameManager Scripting(){
		GameObject popup = Make("GotScore");
		popup.AddComponent<Text>();
		popup.AddComponent<Animator>();
		GameManager gm = Make("Scripting").AddComponent<GameManager>();
		gm.gotScoreText = popup.transform;
		return gm;
	}

	public static void MainMenu(){
		Scripting().gameObject.AddComponent<MainMenuExiter>();
		GameObject levels = Make("Levels");
		// Children of an inactive object are not activeInHierarchy, so Find, FindObjectsOfType and
		// Update all skip the level icons until the panel is activated.
		levels.SetActive(false);
		PlayAgainButton play = Make("Play").AddComponent<PlayAgainButton>();
		play.isMainMenu = true;
		play.LevelHolder = levels;
		Icon(levels, "Level1", "InitialLevel");
		Icon(levels, "Level2", "Level2");
	}

	static void Icon(GameObject panel, string level, string pref){
		GameObject go = Make(level);
		// Parenting makes the icon's activity follow the panel.
		go.transform.parent = panel.transform;
		go.AddComponent<Image>();
		AvailChecker ac = go.AddComponent<AvailChecker>();
		ac.prefIdent = pref;
		ac.spriteLock = lockSprite;
		ac.spriteIcon = new Sprite{ name = level + " icon" };
		go.AddComponent<LevelButton>().LevelName = level;
	}

	public static void Level1(){ Level(1, "Level2", "Level2"); }

	/// <summary>
	/// Level2 passes an empty level to open and goes back to MainMenu.
	/// </summary>
	public static void Level2(){ Level(2, "MainMenu", string.Empty); }

	// The time runs out before the star unless the clock is taken.
	static void Level(int number, string next, string opened){
		Scripting().levelNumber = number;
		GameObject score = Make("Score");
		score.AddComponent<Text>();
		score.AddComponent<ScoreManagement>();
		GameObject time = Make("Time");
		time.AddComponent<Slider>();
		time.AddComponent<TimeManager>().setTimer = 10;
		GameObject car = Make("mobilkeren");
		car.AddComponent<CharacterController>();
		car.AddComponent<CarControl>();
		GameObject cam = Make("Camera");
		cam.transform.position = new Vector3(0f, 3f, -6f);
		cam.AddComponent<CameraToFollow>();
		// An inactive object is skipped by FindObjectsOfType. Instantiate makes a new, active
		// object with a new ParticleSystem at the position it is given.
		GameObject prefab = Make("Burst");
		prefab.SetActive(false);
		ParticleSystem burst = prefab.AddComponent<ParticleSystem>();

		// The car starts at x 0, so items at x 0 lie in its path. The apple at z 4 is touched once
		// the car reaches z 3, because |3 - 4| ≤ 0.5 + 0.5. The clock and the cone need steering.
		Item("Apple", 0f, 4f).AddComponent<AppleEngine>().particle = burst;
		Item("Trash", 0f, 9f).AddComponent<TrashEngine>().particle = burst;
		Item("Clock", -2f, 14f).AddComponent<ClockEngine>().particle = burst;
		AppleEngine cone = Item("Cone", 2f, 20f).AddComponent<AppleEngine>();
		cone.particle = burst;
		cone.isCone = true;
		// Width 8 gives the star a half-width of 4, plus 0.5 for the car's radius, so any x within
		// ±4.5 hits it.
		StarEngine star = Item("Star", 0f, 40f, 8f).AddComponent<StarEngine>();
		star.particle = burst;
		star.isBintang = true;
		star.NextLevel = next;
		star.OpenedLevel = opened;
	}

	static GameObject Item(string name, float x, float z, float width = 1f){
		GameObject go = Make(name, x, z);
		go.AddComponent<BoxCollider>().size = new Vector3(width, 1f, 1f);
		return go;
	}

	public static void Winning(){
		EndScreen();
		Make("Next").AddComponent<NextLevelButton>();
	}

	public static void GameOver(){
		EndScreen();
		Make("PlayAgain").AddComponent<PlayAgainButton>();
	}

	static void EndScreen(){
		GameObject text = Make("ScoreText");
		text.AddComponent<Text>();
		text.AddComponent<ScoreText>();
		Make("Menu").AddComponent<MenuButton>();
	}

	static void Main(){
		Setup();
		Engine.Load("MainMenu");
		Engine.Step();
		Console.WriteLine(OnScreen());
		string line;
		// Stops at end of input or once a script calls Application.Quit.
		while(!Application.hasQuit && (line = Console.ReadLine()) != null){
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float a = 0f, s = 0f;
			// Requires exactly three words, an axis within [-1, 1] and a parsable time. For
			// example, "steer 0.5 2" sets a = 0.5 and runs 100 frames, while "steer 2 1" falls
			// through to the usage message.
			bool timed = w.Length == 3 && Number(w[1], out a) && Math.Abs(a) <= 1f && Number(w[2], out s);
			switch(w.FirstOrDefault()){
				case "wait" when w.Length == 2 && Number(w[1], out s):
					Engine.Run(s);
					break;
				case "steer" when timed:
					Input.axes["Horizontal"] = a;
					Engine.Run(s);
					Input.axes["Horizontal"] = 0f;
					break;
				case "tilt" when timed:
					Input.acceleration = new Vector3(a, 0f, 0f);
					Engine.Run(s);
					Input.acceleration = Vector3.zero;
					break;
				case "key" when w.Length == 2 && w[1] == "Escape":
					// Input.down is cleared at the end of every Step, so the key is seen by a
					// single frame's Update.
					Input.Press(KeyCode.Escape);
					Engine.Step();
					break;
				case "click" when w.Length == 2:
					GameObject button = GameObject.Find(w[1]);
					// continue skips the extra frame and the screen print.
					if(button == null){ Console.WriteLine("No " + w[1] + " on screen."); continue; }
					button.SendMessage("onClickMe");	// as a UI Button would
					Engine.Step();
					break;
				default:
					Console.WriteLine("Can't read \"" + line + "\": wait S, steer A S, tilt A S, key Escape, click NAME.");
					continue;
			}
			// A LoadLevel call is acted on only at the end of a Step, and the new scene's Awake
			// and Start run in the following Step.
			Engine.Step();	// one more frame, so that a new scene is awake on screen
			Console.WriteLine(OnScreen());
		}
		if(Application.hasQuit){ Console.WriteLine("The game quit."); }
	}

	static bool Number(string text, out float value){
		// The invariant culture makes "0.5" parse the same in every locale.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static string OnScreen(){
		string screen = Application.scenes[Application.loadedLevel].name;
		foreach(Text t in Object.FindObjectsOfType<Text>()){ screen += " | " + t.gameObject.name + " \"" + t.text + "\""; }
		foreach(Slider t in Object.FindObjectsOfType<Slider>()){ screen += " | time " + t.value + "/" + t.maxValue; }
		// A null sprite prints as empty brackets.
		foreach(Image i in Object.FindObjectsOfType<Image>()){ screen += " | " + i.gameObject.name + " [" + i.sprite?.name + "]"; }
		GameObject car = GameObject.Find("mobilkeren");
		if(car != null){ screen += string.Format(CultureInfo.InvariantCulture, " | car x {0:0.00} z {1:0.00}", car.transform.position.x, car.transform.position.z); }
		return screen;
	}
}
