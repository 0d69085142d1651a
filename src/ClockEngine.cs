using UnityEngine;

/// <summary>
/// Pickup that adds timeVal seconds to the shared timer and shows the amount with a " Detik"
/// suffix.
/// </summary>
public class ClockEngine : MonoBehaviour {
	public ParticleSystem particle;			// partikelnya
	private GameManager gm;					// gamemanager

	public int timeVal = 10;

	void Start(){}

	void Update(){}
	// detect trigger di collider
	public void OnTriggerEnter(Collider info){
		// Can push curTime above the slider max; TimeManager then raises the max to match.
		TimeManager.curTime += timeVal;	// tambah waktu

		// buat efek partikel
		ParticleSystem myEffect = Instantiate(particle, transform.position, transform.rotation) as ParticleSystem;

		// cari gamemanager buat nampilin score
		gm = GameObject.Find("Scripting").transform.GetComponent<GameManager>();
		// Reuses the shared score popup value, so the popup shows time gained rather than points.
		GameManager.scoreItem = timeVal;
		gm.showScoreText(" Detik");

		// hilangin partikel & objek item
		Destroy(myEffect.gameObject, 1.5f);
		Destroy(gameObject);
	}
}
