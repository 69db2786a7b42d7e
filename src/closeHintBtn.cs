/*
 * Close button for the hint overlay: it plays the overlay's activeOff animation, then one second
 * later ends hint mode and destroys the HintManager object.
 */
using UnityEngine;

public class closeHintBtn : MonoBehaviour {

	//hintマネージャのゲームオブジェクト
	private GameObject hintM;

	// Use this for initialization
	void Start () {
		hintM = GameObject.Find("HintManager");
	}

	void OnMouseUpAsButton(){
		Animator anim = hintM.GetComponent<Animator>();
		anim.Play("activeOff");
		
		Invoke("setHintOff",1.0f);
	}

	private void setHintOff(){
		GameManager gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameM.setHintModeOff();
		Destroy(hintM);
	}
}
