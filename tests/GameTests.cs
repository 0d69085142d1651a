/*
 * Drives the example's scenes through the Engine frame loop and checks what the game scripts leave
 * in components, PlayerPrefs and static fields. Each test calls Open first, which clears the
 * static state all tests share (PlayerPrefs, Input axes and tilt, hasQuit and the loaded scene).
 * The helpers then set input, step frames and find objects by name. Clicks and Escape take two
 * Steps: a scene asked for during one frame is built at the end of that frame, and its scripts get
 * Awake and Start only in the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scenes, sets the input, runs frames and reads what the scripts set.
public class GameTests {
	/// <summary>
	/// With played true, InitialLevel is 1, which marks the game as played before; false gives a
	/// first run. Setup must come before Load, because Load looks the name up in
	/// Application.scenes.
	/// </summary>
	static void Open(string scene, bool played = true){
		PlayerPrefs.DeleteAll();
		if(played){ PlayerPrefs.SetInt("InitialLevel", 1); }
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		Application.hasQuit = false;
		Program.Setup();
		Engine.Load(scene);
	}

	/// <summary>
	/// Throws if no active object named mobilkeren exists, for example after the level has been
	/// left.
	/// </summary>
	static Transform Car { get { return GameObject.Find("mobilkeren").transform; } }
	static string Shown(string name){ return GameObject.Find(name).GetComponent<Text>().text; }
	static Animator Popup { get { return GameObject.Find("GotScore").GetComponent<Animator>(); } }
	/// <summary>
	/// The second Step lets a scene loaded by the click run its Awake and Start before the test
	/// reads it.
	/// </summary>
	static void Click(string name){ GameObject.Find(name).SendMessage("onClickMe"); Engine.Step(); Engine.Step(); }
	static void DriveTo(float z){ while(Car.position.z < z){ Engine.Step(); } }

	/// <summary>
	/// The axis goes back to 0, so the steer does not carry into later frames.
	/// </summary>
	static void Steer(float axis, float seconds){
		Input.axes["Horizontal"] = axis;
		Engine.Run(seconds);
		Input.axes["Horizontal"] = 0f;
	}

	static void Escape(){
		Input.Press(KeyCode.Escape);
		Engine.Step();
		Engine.Step();
	}

	/// <summary>
	/// Expects a first run to reload the menu exactly once, set the screen to never sleep, and show
	/// the level icons only after Play: Level1 open and Level2 locked.
	/// </summary>
	[Fact]
	public void FirstRunReloadsMenuOnceWithOnlyLevel1Open(){
		Screen.sleepTimeout = 0;
		Open("MainMenu", false);
		GameObject first = GameObject.Find("Scripting");
		Engine.Step();
		GameObject reloaded = GameObject.Find("Scripting");
		Assert.NotSame(first, reloaded);
		Engine.Step();
		Assert.Same(reloaded, GameObject.Find("Scripting"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Null(GameObject.Find("Level1"));
		Click("Play");
		Assert.Null(GameObject.Find("Play"));
		Assert.Equal("Level1 icon", GameObject.Find("Level1").GetComponent<Image>().sprite.name);
		Assert.Equal("lock", GameObject.Find("Level2").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void LockedLevelIgnoresClickAndOpenLevelLoads(){
		Open("MainMenu");
		Click("Play");
		Click("Level2");
		Assert.Equal(0, Application.loadedLevel);
		Click("Level1");
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// After 50 frames the car is at z 3.5, so it advances 0.07 per frame. Keys and tilt together
	/// move it 0.12 sideways in one frame, and the next frame's tilt brings it back to 0.06. Past x
	/// ±3 it is pushed back 0.002 per frame. The camera keeps the car's z at x 0, y 3.
	/// </summary>
	[Fact]
	public void CarDrivesSteersWithKeysOrTiltAndIsPushedBackAtTheEdges(){
		Open("Level1");
		Transform cam = GameObject.Find("Camera").transform;
		Engine.Run(1f);
		Assert.Equal(3.5f, Car.position.z, 3);

		Input.axes["Horizontal"] = 1f;
		Input.acceleration = new Vector3(0.05f, 0f, 0f);
		Engine.Step();
		Assert.Equal(0.12f, Car.position.x, 3);
		Input.acceleration = new Vector3(-0.5f, 0f, 0f);
		Engine.Step();
		Assert.Equal(0.06f, Car.position.x, 3);

		Input.acceleration = Vector3.zero;
		foreach(float side in new[]{ 1f, -1f }){
			Input.axes["Horizontal"] = side;
			while(Car.position.x * side < 3f){ Engine.Step(); }
			float past = Car.position.x;
			Engine.Step();
			Assert.Equal(past - side * 0.002f, Car.position.x, 4);
		}
		Assert.Equal(Car.position.z, cam.position.z);
		Assert.Equal(0f, cam.position.x);
		Assert.Equal(3f, cam.position.y);
	}

	/// <summary>
	/// The apple sits at z 4, and box half-depth 0.5 plus car radius 0.5 makes the hit come at z 3.
	/// The burst appears at the apple's position, the popup flags switch after 0.2 s, and the burst
	/// is gone 1.3 s later. Reopening the level puts the score back to 0.
	/// </summary>
	[Fact]
	public void AppleAddsScoreWithPopupAndBurstAndNewLevelStartsAtZero(){
		Open("Level1");
		DriveTo(3f);
		Assert.Equal(10, ScoreManagement.curScore);
		Assert.Equal("+10", Shown("GotScore"));
		Assert.True(Popup.GetBool("goShow"));
		Assert.Null(GameObject.Find("Apple"));
		ParticleSystem burst = Object.FindObjectsOfType<ParticleSystem>()[0];
		Assert.Equal(4f, burst.transform.position.z);
		Assert.Equal(0f, burst.transform.position.y);
		Engine.Run(0.2f);
		Assert.Equal("10", Shown("Score"));
		Assert.False(Popup.GetBool("goShow"));
		Assert.True(Popup.GetBool("backAgain"));
		Engine.Run(1.3f);
		Assert.DoesNotContain(burst, Object.FindObjectsOfType<ParticleSystem>());

		Open("Level1");
		Engine.Step();
		Assert.Equal(0, ScoreManagement.curScore);
		Assert.Equal("0", Shown("Score"));
	}

	/// <summary>
	/// Steering right for 0.34 s (17 frames) brings the car to the cone at x 2, z 20, which it hits
	/// at z 19.
	/// </summary>
	[Fact]
	public void ConeBurstStandsTwoUnitsHigher(){
		Open("Level1");
		Steer(1f, 0.34f);
		DriveTo(19f);
		Assert.Equal(10, ScoreManagement.curScore);
		Assert.Equal(2f, Object.FindObjectsOfType<ParticleSystem>()[0].transform.position.y);
	}

	[Fact]
	public void TrashTakesScoreWithBadPopup(){
		Open("Level1");
		DriveTo(8f);
		Assert.Equal(0, ScoreManagement.curScore);
		Assert.Equal("-10", Shown("GotScore"));
		Assert.True(Popup.GetBool("badScore"));
		Engine.Run(0.2f);
		Assert.False(Popup.GetBool("badScore"));
	}

	/// <summary>
	/// The clock at x -2, z 14 is reached at z 13 after steering left. It raises both the slider
	/// value and its maximum to 16. A forced negative time still shows 0.
	/// </summary>
	[Fact]
	public void TimerCountsDownClockAddsTimeAndTimeNeverShowsBelowZero(){
		Open("Level1");
		Engine.Step();
		Slider slider = GameObject.Find("Time").GetComponent<Slider>();
		Assert.Equal(9f, slider.value);
		Engine.Run(1f);
		Assert.Equal(8f, slider.value);
		Steer(-1f, 0.34f);
		DriveTo(13f);
		Assert.Equal("+10 Detik", Shown("GotScore"));
		Engine.Step();
		Assert.Equal(16f, slider.value);
		Assert.Equal(16f, slider.maxValue);

		TimeManager.curTime = -3;
		Engine.Step();
		Assert.Equal(0f, slider.value);
	}

	/// <summary>
	/// Steering right avoids the clock, so the timer runs out and GameOver (index 4) loads. The
	/// cone's 10 points are shown. curTime is static, so it is set to 0 before Menu is clicked.
	/// </summary>
	[Fact]
	public void TimeOutShowsGameOverWhoseButtonsLoadLevel1AndMenu(){
		Open("Level1");
		Steer(1f, 0.34f);
		Engine.Run(10f);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("Score 10", Shown("ScoreText"));
		Click("PlayAgain");
		Assert.Equal(1, Application.loadedLevel);

		Open("GameOver");
		TimeManager.curTime = 0;
		Click("Menu");
		Engine.Run(1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Steering left after the apple avoids the trash. After the star is hit, Level1 is still
	/// loaded 2.38 s (119 frames) later, and Winning is showing two frames after that, with Level2
	/// stored as opened.
	/// </summary>
	[Fact]
	public void StarWinsAfterDelayUnlocksLevel2AndNextLoadsIt(){
		Open("Level1");
		DriveTo(3f);
		Steer(-1f, 0.34f);
		DriveTo(39f);
		Assert.Null(GameObject.Find("Star"));
		Engine.Run(2.38f);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Step();
		Engine.Step();
		Assert.Equal("Score 10", Shown("ScoreText"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2", 0));
		Click("Next");
		Assert.Equal(2, Application.loadedLevel);
	}

	/// <summary>
	/// Escape in a level loads the menu, and Escape in the menu quits.
	/// </summary>
	[Fact]
	public void EscapeLeavesLevelForMenuThenQuits(){
		Open("Level1");
		Escape();
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Application.hasQuit);
		Escape();
		Assert.True(Application.hasQuit);
	}
}
