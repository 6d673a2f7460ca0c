/*
 * Moves one enemy around a looping list of waypoints, lets it be frozen a limited number of times
 * before removal, and costs the player a life on contact. The static active flag is shared by
 * every enemy, so one hit on the player switches all of them off until each enemy's own timer
 * turns it back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Enemy : MonoBehaviour {

	private const float FROZEN_TIME = 2f;

	public SoundManager audSource;

	public Transform[] routes;
	private int currentRoute;
	public static bool active; //capaz de matar o player
	private bool frozen;
	private float frozenTime;
	private bool timeOutActive;
	public GameObject player;
	private Player playerScript;

	public float speed = 0.3f;
	private float invulnerableTime = 2f;
	private int frozenCount;

	// Use this for initialization
	void Start () {
		playerScript = player.GetComponent<Player> ();
		active = true;
		timeOutActive = false;
		frozen = false;
		frozenTime = FROZEN_TIME;
		frozenCount = 3;
	}
	
	// Update is called once per frame
	void Update () {
		// timeOutActive stops a second timer from starting on later frames while the first is
		// still waiting.
		if (!active && !timeOutActive) {
			StartCoroutine (beginTimeOut ());
		}

		if (frozen) {
			frozenTime -= Time.deltaTime;
			if (frozenTime <= 0) {
				Debug.Log ("enemy melted");
				GetComponent<Animator> ().SetBool ("Frozen", false);
				frozen = false;
			}
		}
	}

	public void freezeEnemy(){
		// From a count of 3, three hits freeze the enemy for FROZEN_TIME each, and the fourth
		// destroys it and lowers the enemy count.
		if (frozenCount > 0) {
			frozenCount--;
			frozenTime = FROZEN_TIME;
			Debug.Log ("frozen enemy");
			GetComponent<Animator> ().SetBool ("Frozen", true);
			frozen = true;
		} else {
			Destroy (gameObject);
			GameManager.quantEnemies--;
			}
	}

	IEnumerator beginTimeOut(){ //enemys ganham invunerebilidade por tempo X depois de serem acertados
		timeOutActive = true;
		yield return new WaitForSeconds(invulnerableTime);
		active = true;
		playerScript.setImuneAnim (active);
		timeOutActive = false;
		Debug.Log ("inimigos ativos");
	}
	
	void FixedUpdate(){
		if (!GameManager.gameOver && !frozen) {
			// Only an exact arrival at the waypoint moves on to the next one.
			if (transform.position != routes [currentRoute].position) {
				Vector2 p = Vector2.MoveTowards (transform.position,
					routes [currentRoute].position,
					speed);
				GetComponent<Rigidbody2D> ().MovePosition (p);
			} else
				currentRoute = (currentRoute + 1) % routes.Length; //se inc. currentRoute for = a length, currentRoute recebe 0.

			Vector2 dir = routes [currentRoute].position - transform.position;
			GetComponent<Animator> ().SetFloat ("DirX", dir.x);
			GetComponent<Animator> ().SetFloat ("DirY", dir.y);
		}
	}

	public void setUnactive(){
		active = false;
		playerScript.setImuneAnim (active);
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (!GameManager.gameOver) {
			if (active && coll.name == "player") {
				// On the last life the player is destroyed and the game ends in defeat instead of
				// a respawn.
				if (Player.life > 1) {
					Player.life--;
					audSource.playDamageSound ();
					setUnactive();
					playerScript.resetPosition ();
				} else {
					Player.life--;
					Destroy (coll.gameObject);
					audSource.playGameOverSound ();
					GameManager.setGameOver (false);
				}
			}
		}
	}
}
