using UnityEngine;

/// <summary>
/// Penalty pickup: scoreVal defaults to -10, so adding it lowers the score, which can go below
/// zero.
/// </summary>
public class TrashEngine : MonoBehaviour {
	public ParticleSystem particle;			// partikelnya
	private GameManager gm;					// gamemanager

	public int scoreVal = -10;

	void Start(){}

	void Update(){}
	// detect trigger di collider
	public void OnTriggerEnter(Collider info){
		ScoreManagement.curScore += scoreVal;	// tambah score

		// buat efek partikel
		ParticleSystem myEffect = Instantiate(particle, transform.position, transform.rotation) as ParticleSystem;

		// cari gamemanager buat nampilin score
		gm = GameObject.Find("Scripting").transform.GetComponent<GameManager>();
		// === MODIF 1.4 - BARENGAN STRING SCORE ===
		GameManager.scoreItem = scoreVal;
		// Uses the bad-score animation with no suffix, shown e.g. as "-10".
		gm.showScoreTextBad();
		// === MODIF 1.4 - BARENGAN STRING SCORE ===

		// hilangin partikel & objek item
		Destroy(myEffect.gameObject, 1f);
		Destroy(gameObject);
	}
}
