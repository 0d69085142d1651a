using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {
	private Slider timeSlider;
	/// <summary>
	/// Static so pickups and GameManager share it; Awake resets it to setTimer for each scene.
	/// </summary>
	public static int curTime = 100;
	public int setTimer = 100;
	private int debugTime;		// buat debug mana yang paling kecil
	
	void Awake(){
		curTime = setTimer;
		timeSlider = GetComponent<Slider>();
		timeSlider.maxValue = setTimer;
		timeSlider.value = curTime;

		// Biar fungsinya minTimer bisa dipanggil tiap detik
		InvokeRepeating("minTimer", 0, 1);
	}

	void Update(){
		// kalo curtime lebih besar dari maximal slider, atur biar slider berubah sesuai accumulate waktu
		if(curTime >= timeSlider.maxValue){
			timeSlider.maxValue = curTime;
		}

		// kalo minus, ganti jadi 0
		if(curTime < 0){ curTime = 0; }

		// selalu update nilai sliidernya
		timeSlider.value = curTime;
	}

	void minTimer(){ curTime--; }
}
