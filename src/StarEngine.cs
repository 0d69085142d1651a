using UnityEngine;

public class StarEngine : MonoBehaviour {
	public ParticleSystem particle;			// partikelnya
	public bool isBintang;					// apakah bintang atau bukan
	public string NextLevel = string.Empty;
	public string OpenedLevel = string.Empty;

	// detect trigger di collider
	public void OnTriggerEnter(Collider info){
		// buat efek partikel
		ParticleSystem myEffect = Instantiate(particle, transform.position, transform.rotation) as ParticleSystem;

		// Star goals get a longer effect; GoWin fires just before the effect is destroyed, 2.4 s
		// vs 2.5 s.
		if(isBintang){
			Destroy(myEffect.gameObject, 2.5f);
			Invoke("GoWin", 2.4f);
		}else{
			Destroy(myEffect.gameObject, 1.5f);
			Invoke("GoWin", 1.4f);
		}
		gameObject.SetActive(false);
		// Refilling the timer keeps GameManager from triggering game over during the delay before
		// GoWin.
		TimeManager.curTime = 100;	// jadi 100 (diset ulang spy winning)
	}

	public void GoWin(){		// NEXT LEVEL
		// Unlocks the level whose key matches an AvailChecker prefIdent in the menu.
		PlayerPrefs.SetInt(OpenedLevel, 1);		// set agar level tersebut bisa dibuka
		PlayerPrefs.SetString("next_level", NextLevel);			// Mensettings level selanjutnya
		PlayerPrefs.SetString("current_score", "Score "+ScoreManagement.curScore);	// set score
		Application.LoadLevel("Winning");
	}
}
