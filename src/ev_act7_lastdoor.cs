/*
 * Handles clicks on the final door while no event runs. Once panels 0 to 2 are open and panel 3 is
 * finished, it presses a scroll button if one is hidden. It then starts lastdoor_2 if
 * 07_lastdoorTch is set, else lastdoor_1. Otherwise it starts lastdoor_0 or lastdoor_00, depending
 * on tutoFlag.
 */
using UnityEngine;

public class ev_act7_lastdoor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	void OnMouseUpAsButton () {
		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();

		if (!gm.isEvent) {

			bool tutoFlag = gm.checkMapEventFlag("tutoFlag");
			bool panel0Open = gm.checkMapEventFlag("07_panel0Open");
			bool panel1Open = gm.checkMapEventFlag("07_panel1Open");
			bool panel2Open = gm.checkMapEventFlag("07_panel2Open");
			bool panel3Fin = gm.checkMapEventFlag("07_panel3Fin");
			bool lastdoorTch = gm.checkMapEventFlag("07_lastdoorTch");


			if (panel0Open && panel1Open != false && panel2Open != false && panel3Fin != false) {
		

				GameObject scrollRBtn = GameObject.Find("scrollRightBtn");
				// A button is pressed only when the other one is hidden. When both are visible,
				// neither is pressed.
				if (!scrollRBtn.GetComponent<SpriteRenderer>().enabled) {
					GameObject.Find("scrollLeftBtn").GetComponent<roomScrollLeft>().OnMouseUpAsButton();
				} else {
					GameObject scrollLBtn = GameObject.Find("scrollLeftBtn");
					if (!scrollLBtn.GetComponent<SpriteRenderer>().enabled) GameObject.Find("scrollRightBtn").GetComponent<roomScrollRight>().OnMouseUpAsButton();
				}
				if (lastdoorTch) {
					gm.setObjEvent("lastdoor_2");
				} else {
					gm.setObjEvent("lastdoor_1");
				}

			} else {
				if (tutoFlag) {
					gm.setObjEvent("lastdoor_0");
				} else {
					gm.setObjEvent("lastdoor_00");
				}
			}

		}
	}
}
