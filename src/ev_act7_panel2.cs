/*
 * Clicking panel 2 while no event runs starts panel2_1 if 07_panel2Open is set, otherwise
 * panel2_0.
 */
using UnityEngine;

public class ev_act7_panel2 : MonoBehaviour {

	void Start () {

	}

	void OnMouseUpAsButton () {

		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		
		if (!gm.isEvent) {
			
			bool panel2Open = gm.checkMapEventFlag("07_panel2Open");
			
			if (panel2Open) {
				gm.setObjEvent("panel2_1");
			} else {
				gm.setObjEvent("panel2_0");
			}
			
		}
		
		
	}
}
