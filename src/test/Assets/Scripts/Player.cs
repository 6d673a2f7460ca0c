using UnityEngine;

/// <summary>
/// Moves one cell at a time. After symbols are picked in order, it fires balls of the matching
/// type.
/// </summary>
public class Player : MonoBehaviour {

	private const int PLAYER_LIFE = 3;
	public GameManager gm;
	private bool enActive;
	public SoundManager audSource;
	private Enemy enemy1;
	private Enemy enemy2;
	private Enemy enemy3;
	//todos os modelos de tiro utilizados
	//só o tiro com referencia em ballType é utilizado, tiros são trocados dependendo do simbolo encontrado
	public GameObject fireBallR;
	public GameObject fireBallL;
	public GameObject fireBallU;
	public GameObject fireBallD;

	public GameObject iceBallR;
	public GameObject iceBallL;
	public GameObject iceBallU;
	public GameObject iceBallD;

	public GameObject ultraBallR;
	public GameObject ultraBallL;
	public GameObject ultraBallU;
	public GameObject ultraBallD;

	public static int life; //vida do player
	public float speed = 0.4f;
	public int ballSpeed = 100;
	public float cooldown = 1f;
	public float attackSpeed = 0.5f;

	private Vector2 dest = Vector2.zero;
	/// <summary>
	/// resetPosition sends the player here, so this must stay an open cell of the maze.
	/// </summary>
	private Vector3 START_POSITION = new Vector3 (14, 14);
	private int ballType;

	// Use this for initialization
	void Start () {
		// life is static, so every new player restarts it at 3.
		life = PLAYER_LIFE;
		enActive = true;
		dest = transform.position; //dest = tile que o player está indo
		ballType = 0;
		enemy1 = GameObject.Find ("enemy1").GetComponent<Enemy> ();
		enemy2 = GameObject.Find ("enemy2").GetComponent<Enemy> ();
		enemy3 = GameObject.Find ("enemy3").GetComponent<Enemy> ();
	}
	
	public void resetPosition(){ //player respawn coisa e tal
		transform.localPosition = START_POSITION;
		// dest is reset as well, or FixedUpdate would walk the player back toward the old target.
		dest = START_POSITION;
	}

	/// <summary>
	/// The order is wand (1), grimoire (2), amulet (3), and ballType only advances by one. A wrong
	/// symbol restores the symbols, respawns the player and sets ballType to 0.
	/// </summary>
	public void setPower(int type){ //alterar o tipo do projétil dependendo do power up encontrado, alterando o valor de ballType
		switch (ballType) {
		case 0:
			switch (type) {
			case 1:
				ballType = 1;
				Debug.Log ("tipo tiro: " + ballType);
				audSource.symbolGetSound ();
				break;
			default:
				ballType = 0;
				gm.resetSymbols ();
				resetPosition ();
				break;
			}
			break;
		case 1:
			switch (type) {
			case 2:
				ballType = 2;
				Debug.Log ("tipo tiro: " + ballType);
				audSource.symbolGetSound ();
				break;
			default:
				gm.resetSymbols ();
				if (type == 2) {
					enemy1.setUnactive ();
					enemy2.setUnactive ();
					enemy3.setUnactive ();
				}
				resetPosition ();
				ballType = 0;
				break;
			}
			break;
		// This covers ballType 2 and 3 alike, so from here any symbol but the amulet costs a life.
		default:
			switch (type) {
			case 3:
				ballType = 3;
				Debug.Log ("tipo tiro: " + ballType);
				audSource.symbolGetSound ();
				break;
			default:
				gm.resetSymbols ();
				resetPosition ();
				life--;
				if (life == 0) { //última vida: fim de jogo
					audSource.playGameOverSound ();
					GameManager.setGameOver (false);
				}
				ballType = 0;
				break;
			}
			break;
		}
	}

	public void setImuneAnim(bool enemyActive){ //function feita para ser chamada pelo script enemy, pois ambos devem ficar ativo ao mesmo tempo
		GetComponent<Animator> ().SetBool ("enemyActive", enemyActive);
		enActive = enemyActive;
	}


	/// <summary>
	/// Casts from the neighbouring cell back to the player. The first non-trigger collider met from
	/// that end is the player's own only when nothing solid covers that cell.
	/// </summary>
	bool validDir(Vector2 dir){
		Vector2 pos = transform.position;
		RaycastHit2D hit = Physics2D.Linecast (pos + dir, pos); //lança raio para pegar as collisions
		return hit.collider == GetComponent<Collider2D>(); //retorna true se o raio acertar o proprio player, ou seja, se dir for válido
	}

	void FixedUpdate () {
		
		// While enActive is false, set through setImuneAnim, the player neither moves nor shoots.
		if (!GameManager.gameOver && enActive) {
			// At speed 0.4, a one-unit step takes three frames: 0.4, 0.8, then the last 0.2.
			Vector2 p = Vector2.MoveTowards (transform.position, dest, speed);
			GetComponent<Rigidbody2D> ().MovePosition (p);

			// A new cell is chosen only once the player stands on dest. Later checks overwrite
			// earlier ones, so A beats S, S beats D, and D beats W.
			if ((Vector2)transform.position == dest) {
				if (Input.GetKey (KeyCode.W) && validDir (Vector2.up))
					dest = (Vector2)transform.position + Vector2.up;
				if (Input.GetKey (KeyCode.D) && validDir (Vector2.right))
					dest = (Vector2)transform.position + Vector2.right;
				if (Input.GetKey (KeyCode.S) && validDir (-Vector2.up))
					dest = (Vector2)transform.position - Vector2.up;
				if (Input.GetKey (KeyCode.A) && validDir (-Vector2.right))
					dest = (Vector2)transform.position - Vector2.right;
			}

			// dir is zero while standing still, so a shot needs the player to be moving. The ±0.1
			// checks below then fire along that move.
			Vector2 dir = dest - (Vector2)transform.position; //calculo do vetor para animacao do player
			GetComponent<Animator> ().SetFloat ("DirX", dir.x);
			GetComponent<Animator> ().SetFloat ("DirY", dir.y);

			if (ballType > 0) { //instanciar o projetil de acodo com o tipo e para cada direção R-L-U-D
				// cooldown starts at 1, so the first shot can come only after 1 s. Each later shot
				// waits attackSpeed, 0.5 s.
				if (Time.time >= cooldown && Input.GetKey (KeyCode.Space)) {
					GameObject bR;
					GameObject bL;
					GameObject bU;
					GameObject bD;
					switch (ballType) {
					case 1:
						bR = fireBallR;
						bL = fireBallL;
						bU = fireBallU;
						bD = fireBallD;
						break;
					case 2:
						bR = iceBallR;
						bL = iceBallL;
						bU = iceBallU;
						bD = iceBallD;
						break;
					case 3:
						bR = ultraBallR;
						bL = ultraBallL;
						bU = ultraBallU;
						bD = ultraBallD;
						break;
					default:
						bR = fireBallR;
						bL = fireBallL;
						bU = fireBallU;
						bD = fireBallD;
						break;
					}
					if (bR != null || bL != null || bU != null || bD != null) {
						if (dir.x > 0.1){
							// Each ball spawns 2 units from the player, on the side it flies
							// toward.
							GameObject b = Instantiate (bR, new Vector3 (transform.position.x + 2, transform.position.y), Quaternion.identity) as GameObject;
							b.GetComponent<bulletScript> ().type = ballType;
							b.GetComponent<Rigidbody2D> ().AddForce (transform.right * ballSpeed);
						}else if (dir.x < -0.1){ 
							GameObject b = Instantiate (bL, new Vector3 (transform.position.x - 2, transform.position.y), Quaternion.identity) as GameObject;
							b.GetComponent<bulletScript> ().type = ballType;
							b.GetComponent<Rigidbody2D> ().AddForce (-transform.right * ballSpeed);
						}
						if (dir.y > 0.1){
							GameObject b = Instantiate (bU, new Vector3 (transform.position.x, transform.position.y + 2), Quaternion.identity) as GameObject;
							b.GetComponent<bulletScript> ().type = ballType;
							b.GetComponent<Rigidbody2D> ().AddForce (transform.up * ballSpeed);
						}else if (dir.y < -0.1){
							GameObject b = Instantiate (bD, new Vector3 (transform.position.x, transform.position.y - 2), Quaternion.identity) as GameObject;
							b.GetComponent<bulletScript> ().type = ballType;
							b.GetComponent<Rigidbody2D> ().AddForce (-transform.up * ballSpeed);
						}

						cooldown = Time.time + attackSpeed;
						audSource.shootSound (ballType);
					}
				}
			}
		}
	}
}
