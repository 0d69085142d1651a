using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public static bool isGameOver;
	public static int scoreItem;	// buat di score text manager
	public int levelNumber = 1;		// buat di rekam di score manager 
	public Transform gotScoreText;
	private Text txt;
	private Animator anim;

	void Start () {
		// buat layar tidak mati (hp)
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 

		// buat sekali aja spy ga berulang setiap pindah level
		if(PlayerPrefs.GetInt("InitialLevel", 0) == 0){		// kalo belum pernah masuk ke initial level
			PlayerPrefs.SetInt("InitialLevel", 1);
			Application.LoadLevel("MainMenu");
		}
	}

	void Awake(){
		txt = gotScoreText.GetComponent<Text>();
		anim = gotScoreText.GetComponent<Animator>();
	}
	
	void Update () {
		// buat exit game dan tekan ESc
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Scene index 0 is treated as the main menu, so Escape quits there and returns to the
			// menu elsewhere.
			Debug.Log(Application.loadedLevel);
			if(Application.loadedLevel == 0){
				Application.Quit();
			}else{
				Application.LoadLevel("MainMenu");
			}
		}

		// kalo time udah 0
		if(TimeManager.curTime <= 0){	// YOU LOSE
			isGameOver = true;
			// The replay target is always Level1, whichever level was lost.
			PlayerPrefs.SetString("replay_level", "Level1");	// Kalo masih di ulangi levelnya
			PlayerPrefs.SetString("current_score", "Score "+ScoreManagement.curScore);	// set score
			// Avoids loading GameOver when scene 0 is open, where the timer can also read 0.
			if(Application.loadedLevel != 0){			// kalo bukan datang dari main menu
				Application.LoadLevel("GameOver");		// load game over
			}
		}
	}

	/// <summary>
	/// The popup shows scoreItem with a leading "+" when positive; zero and negatives print as-is,
	/// e.g. -10 gives "-10".
	/// </summary>
	public void showScoreText(string type = ""){
		if(txt != null){
			if(scoreItem > 0){		// kalo positif
				txt.text = "+"+ scoreItem + type;
			}else{
				txt.text = ""+scoreItem + type;
			}
			anim.SetBool("backAgain", false);
			anim.SetBool("goShow", true);

			// After 0.2 s the flags flip back so the animator plays the hide transition.
			Invoke("hideTheText", 0.2f);
		}
	}

	// === MODIF 1.4 - BARENGAN STRING SCORE ===
	public void showScoreTextBad(string type = ""){
		if(txt != null){
			if(scoreItem > 0){		// kalo positif
				txt.text = "+"+ scoreItem + type;
			}else{
				txt.text = ""+scoreItem + type;
			}
			anim.SetBool("backAgain", false);
			anim.SetBool("badScore", true);
			
			Invoke("hideTheTextBad", 0.2f);
		}
	}
	// === MODIF 1.4 - BARENGAN STRING SCORE ===

	private void hideTheText(){
		anim.SetBool("backAgain", true);
		anim.SetBool("goShow", false);
	}

	// === MODIF 1.4 - BARENGAN STRING SCORE ===
	private void hideTheTextBad(){
		anim.SetBool("backAgain", true);
		anim.SetBool("badScore", false);
	}
	// === MODIF 1.4 - BARENGAN STRING SCORE ===
	
}
