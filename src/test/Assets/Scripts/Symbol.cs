using UnityEngine;

public class Symbol : MonoBehaviour {

	/*
	wand = 1; fireball
	grimoire = 2; iceball
	amulet = 3; mortalball
	*/
	public int type;
	public Player player;
	public GameManager gm;

	// Use this for initialization
	void Start () {
		// Looks both up by name, overriding any player reference assigned before Start.
		player = GameObject.Find ("player").GetComponent<Player> ();
		gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}
	
	/// <summary>
	/// The symbol is recorded before destruction so resetSymbols can recreate it; Destroy takes
	/// effect at frame end, so setPower still runs.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){//se player toca o trigger do símbolo, enviar referencia de qual símbolo acertado, destruir o seu gameobjecte, e passar o tipo para o player
		if (coll.name == "player") {
			gm.symbolDestroyed (type);
			Destroy (this.gameObject);
			player.setPower (type);
		}
	}
}
