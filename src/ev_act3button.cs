using UnityEngine;

/// <summary>
/// Picks one of four button events from the saved flags; "03_buttonTch" takes precedence over
/// "03_koushiTch".
/// </summary>
public class ev_act3button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool checkT1 = gameM.checkMapEventFlag ("03_koushiTch");
			bool checkT2 = gameM.checkMapEventFlag ("03_buttonTch");
			bool checkT3 = gameM.checkMapEventFlag ("03_buttonClr");
			if (checkT2 == true) {
				if (checkT3 == true) {
					gameM.setObjEvent ("button_3");
				} else {
					gameM.setObjEvent ("button_2");
				}
			} else {
				if (checkT1 == true) {
					gameM.setObjEvent ("button_1");
				} else {
					gameM.setObjEvent ("button_0");
				}
			}
		}
	}
}
