/*
 * On tap, starts one of four button events chosen from three map flags.
 */
using UnityEngine;

public class ev_act3button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool koushiTch = gameM.checkMapEventFlag ("03_koushiTch");
			bool buttonTch = gameM.checkMapEventFlag ("03_buttonTch");
			bool buttonClr = gameM.checkMapEventFlag ("03_buttonClr");
			// buttonTch wins over koushiTch. buttonClr is read only when the button was touched,
			// and koushiTch only when it was not.
			if (buttonTch == true) {
				if (buttonClr == true) {
					gameM.setObjEvent ("button_3");
				} else {
					gameM.setObjEvent ("button_2");
				}
			} else {
				if (koushiTch == true) {
					gameM.setObjEvent ("button_1");
				} else {
					gameM.setObjEvent ("button_0");
				}
			}
		}
	}
}
