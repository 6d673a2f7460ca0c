using UnityEngine;

public class bulletScript : MonoBehaviour {

	public int type;

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Bullet type matches the symbol: 1 kills enemy3, 2 freezes enemy1, 3 kills enemy2.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){ //diferentes types de projétil interagindo com diferentes inimigos
		// Enemies are matched by GameObject name, so these names must stay exact.
		if (coll.name == "enemy3") {
			if (type == 1) {
				Debug.Log ("mata o bixo");
				GameManager.quantEnemies--;
				Destroy (coll.gameObject);
			} //caso tipo seja diferente de 1 projétil é destruído
		} else if (coll.name == "enemy1") {
			if (type == 2) {
				coll.gameObject.GetComponent<Enemy>().freezeEnemy ();
			} //caso tipo seja diferente de 2 projétil é destruído
		} else if (coll.name == "enemy2" && type == 3) {
			GameManager.quantEnemies--;
			Destroy (coll.gameObject);
		}

		// Runs for every trigger hit, matching or not, so the bullet is always consumed.
		Destroy (this.gameObject);
	}

	void OnCollisionEnter2D(Collision2D coll){ //se colidir com algo fisico, destroyir o projétil
		Debug.Log ("collision");
		Destroy (this.gameObject);
	}
}
