/*
 * Clicking panel 1 while no event runs starts panel1_1 if 07_panel1Open is set, otherwise
 * panel1_0.
 */
using UnityEngine;

public class ev_act7_panel1 : MonoBehaviour {

	void Start () {

	}

		void OnMouseUpAsButton () {
		
		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		
		if (!gm.isEvent) {
			
			bool panel1Open = gm.checkMapEventFlag("07_panel1Open");
			
			if (panel1Open) {
				gm.setObjEvent("panel1_1");
			} else {
				gm.setObjEvent("panel1_0");
			}
			
		}
		
		
	}
}
