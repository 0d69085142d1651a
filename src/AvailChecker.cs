using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps a level icon between locked and unlocked using the PlayerPrefs flag named by prefIdent; 1
/// means unlocked.
/// </summary>
public class AvailChecker : MonoBehaviour {
	public string prefIdent;
	public Sprite spriteLock;
	public Sprite spriteIcon;

	private Image me;

	void Awake(){
		me = GetComponent<Image>();
		// apakah lock level ini sudah dibuka, kalo belum tampil gambar gembok
		if(PlayerPrefs.GetInt(prefIdent, 0) == 1){	// kalo lock udah di buka
			me.sprite = spriteIcon;
		}else{
			me.sprite = spriteLock;
		}
	}

	// buat harap mengambil status key, apakah udah diset, buat ngambil status getAvailStatus()
	public string getAvailStatus(){
		if(PlayerPrefs.GetInt(prefIdent, 0) == 1){
			return "ok";
		}else{
			return "no";
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
