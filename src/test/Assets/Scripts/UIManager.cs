/*
 * Shows the end screen by moving the win or loss text and both buttons to fixed positions on the
 * canvas, and removes one heart image each time Player.life drops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIManager : MonoBehaviour { //interface da tela final

	public Button retryBt;
	public Button instructionsBt;
	public Text winTxt;
	public Text lostTxt;
	public GameObject life1;
	public GameObject life2;
	public GameObject life3;

	private bool life1D;
	private bool life2D;
	private bool life3D;

	void Start(){
		life1D = false;
		life2D = false;
		life3D = false;
	}

	public void endScreen(bool victory){
		if (victory) {
			winTxt.transform.localPosition = new Vector3 (0, 110f, 0);
		} else {
			lostTxt.transform.localPosition = new Vector3 (0, 110f, 0);
		}
		retryBt.transform.localPosition = new Vector3 (0, 0, 0);
		instructionsBt.transform.localPosition = new Vector3 (0, -50, 0);
	}

	void Update(){ //desabilitando imagem de coração conforme a vida do player cai
		// Each heart is destroyed once, when life reaches 2, 1 or 0; the flags stop a second
		// Destroy on later frames.
		if (Player.life == 2) {
			if (!life1D) {
				Destroy (life1);
				life1D = true;
			}
		} else if (Player.life == 1) {
			if (!life2D) {
				Destroy (life2);
				life2D = true;
			}
		} else if (Player.life == 0) {
			if (!life3D) {
				Destroy (life3);
				life3D = true;
			}
		}
	}
}
