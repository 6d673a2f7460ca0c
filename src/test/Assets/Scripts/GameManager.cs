using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	private const int COUNT_ENEMIES = 3; //valor de todos os inimigos do jogo

	public Player player; //referência enviada por cada símbolo para o player quando este encontra-os
	public GameObject wand;
	private Vector3 wandPos;
	public GameObject grimoire;
	private Vector3 grimoirePos;
	public GameObject amulet;
	private Vector3 amuletPos;
	private bool wandDestroyed;
	private bool amuletDestroyed;
	private bool grimoireDestroyed;

	public static bool gameOver = false;
	public Canvas canvas;
	/// <summary>
	/// Static so the static setGameOver can reach it; it stays null until Start runs.
	/// </summary>
	static UIManager uiManager;

	public static int quantEnemies;
	// Use this for initialization
	void Start () {
		this.GetComponent<AudioSource> ().volume = 0.4f;
		wandPos = wand.transform.position;
		grimoirePos = grimoire.transform.position;
		amuletPos = amulet.transform.position;
		wandDestroyed = false;
		amuletDestroyed = false;
		grimoireDestroyed = false;
		// Static fields outlive scene loads, so each load must reset them here.
		gameOver = false;
		quantEnemies = COUNT_ENEMIES;
		uiManager = canvas.GetComponent<UIManager> ();
	}
	
	/// <summary>
	/// Numbers match Symbol.type: 1 wand, 2 grimoire, 3 amulet; any other value is ignored.
	/// </summary>
	public void symbolDestroyed(int symbol){ //feedback para os símbolos que já foram destruídos e qual controle resetar
		switch (symbol) {
		case 1:
			wandDestroyed = true;
			Debug.Log ("wand detroyed");
			break;
		case 2:
			grimoireDestroyed = true;
			Debug.Log ("grimoire detroyed");
			break;
		case 3:
			amuletDestroyed = true;
			Debug.Log ("amulet detroyed");
			break;
		}
	}

	/// <summary>
	/// i is the scene build index to load; values other than 1 and 2 do nothing.
	/// </summary>
	public void restartGame(int i){ //chamada por botoes clicados na tela final do jogo
		switch (i) {
		case 1:
			Application.LoadLevel(1);
			break;
		case 2:
			Application.LoadLevel (2);
			break;
		}
	}

	public void resetSymbols(){ //recriar os símbolos destruídos, usa as variaveis de posição da wand, grimoire e amulet para dar Instantiate
		if (wandDestroyed) {
			GameObject wi = Instantiate (wand, wandPos, Quaternion.identity) as GameObject;
			wi.GetComponent<Symbol> ().player = player;
			wandDestroyed = false;
		}
		if (grimoireDestroyed) {
			GameObject gi = Instantiate (grimoire, grimoirePos, Quaternion.identity) as GameObject;
			gi.GetComponent<Symbol> ().player = player;
			grimoireDestroyed = false;
		}
		if (amuletDestroyed) {
			GameObject ai = Instantiate (amulet, amuletPos, Quaternion.identity) as GameObject;
			ai.GetComponent<Symbol> ().player = player;
			amuletDestroyed = false;
		}
	}

	void Update(){
		// Uses <= so a count that drops below zero still ends the game; the guard in setGameOver
		// makes repeated calls each frame harmless.
		if (quantEnemies <= 0) {
			setGameOver (true);
		}
	}

	public static void setGameOver(bool vict){ //atualiza a var gameOver e manda inicializar a tela final com a interface
		// Guard keeps the end screen from being set up more than once per game.
		if (!gameOver) {
			gameOver = true;
			uiManager.endScreen (vict);
		}
	}
}
