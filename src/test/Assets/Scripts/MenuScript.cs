using UnityEngine;

public class MenuScript : MonoBehaviour { //essse script esta no GameManager

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Build indices used: 1 history, 2 start, 3 credits, 0 from the back button.
	/// </summary>
	public void onHistoryBtClick(){ //funciona a partir da seleção de um botão do menu, sempre chamando a proxima cena utilizano Load Level
		Application.LoadLevel (1);
	}

	public void onStartBtClick(){
		Application.LoadLevel (2);
	}
	public void onCreditsBtClick(){
		Application.LoadLevel (3);
	}

	public void onBackBtClick(){
		Application.LoadLevel (0);
	}
}
