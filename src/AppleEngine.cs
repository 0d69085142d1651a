using UnityEngine;

/// <summary>
/// Pickup that adds scoreVal to the shared score on any trigger contact, shows the amount, spawns a
/// particle burst and removes itself.
/// </summary>
public class AppleEngine : MonoBehaviour {
	public ParticleSystem particle;			// partikelnya
	public bool isCone;						// buat ngitung posisi partikelnya
	private GameManager gm;					// gamemanager

	public int scoreVal = 10;

	public void Awake(){
	}

	// detect trigger di collider
	public void OnTriggerEnter(Collider info){
		ScoreManagement.curScore += scoreVal;	// tambah score

		// buat efek partikel
		ParticleSystem myEffect;				// variable partikelnya
		if(!isCone){
			myEffect = Instantiate(particle, transform.position, transform.rotation) as ParticleSystem;
		}else{
			// Cone pickups spawn the effect 2 units higher than the item's own position.
			myEffect = Instantiate(particle, new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z), transform.rotation) as ParticleSystem;
		}


		// cari gamemanager buat nampilin score
		gm = GameObject.Find("Scripting").transform.GetComponent<GameManager>();
		// Set the static amount before showScoreText, which reads it to build the popup text.
		GameManager.scoreItem = scoreVal;
		gm.showScoreText();

		// sembunyiin barang
		gameObject.SetActive(false);

		// hilangin partikel & objek item
		Destroy(myEffect.gameObject, 1.5f);
		// The effect is destroyed on its own 1.5 s timer, so it outlives the item destroyed here.
		Destroy(gameObject);
	}
}
