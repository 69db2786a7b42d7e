/*
 * Hint button: plays the hint sound, loads the hint scene additively over the current one and puts
 * GameManager into hint mode.
 */
using UnityEngine;

public class hintBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseUpAsButton(){
		SoundManager.Instance.PlaySE(5);//ヒント起動
		Application.LoadLevelAdditive ("hint");

		GameManager gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameM.setHintModeOn();
	}
}
