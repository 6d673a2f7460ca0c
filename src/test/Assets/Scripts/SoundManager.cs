/*
 * Loads clips from the Shoot, SymbolsSounds, damage and gameover Resources folders in Start, and
 * plays them on this object's AudioSource when other scripts call its methods. Each call replaces
 * the current clip, so a new sound cuts off one that is still playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour //manda tocar sons que estão na pasta resources, usado com chamada em outros scripts
{ 
	
	private Object[] shootSounds;
	private AudioSource audSource;
	private Object[] symbolSound;
	private Object[] themeSound;
	private Object[] damageSound;
	private Object[] gameOverSound;


	// Use this for initialization
	void Start () {
		shootSounds = Resources.LoadAll ("Shoot");
		symbolSound = Resources.LoadAll ("SymbolsSounds");
		damageSound = Resources.LoadAll ("damage");
		gameOverSound = Resources.LoadAll ("gameover");
		Debug.Log (shootSounds.Length);
		audSource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void symbolGetSound(){
		audSource.clip = (AudioClip)symbolSound [0];
		audSource.Play ();
	}

	public void playDamageSound(){
		audSource.clip = (AudioClip)damageSound [0];
		audSource.Play ();
	}

	public void playGameOverSound(){
		audSource.clip = (AudioClip)gameOverSound [0];
		audSource.Play ();
	}

	public void shootSound(int type){
		// Types 1 to 3 pick the first three loaded shoot clips; any other type replays whatever
		// clip was last set.
		switch (type) {
		case 1:
			audSource.clip = (AudioClip)shootSounds [0];
			break;
		case 2:
			audSource.clip = (AudioClip)shootSounds [1];
			break;
		case 3:
			audSource.clip = (AudioClip)shootSounds [2];
			break;
		}
		audSource.Play ();
		Debug.Log ("tocou?");
	}

}
