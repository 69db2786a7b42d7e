/*
 * Clicking panel 0 while no event runs starts panel0_1 if the 07_panel0Open flag is set, otherwise
 * panel0_0.
 */
using UnityEngine;

public class ev_act7_panel0 : MonoBehaviour {
	
	void Start () {
	
	}

	void OnMouseUpAsButton () {

		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();

		if (!gm.isEvent) {

			bool panel0Open = gm.checkMapEventFlag("07_panel0Open");

			if (panel0Open) {
				Debug.Log("p0 1");
				gm.setObjEvent("panel0_1");
			} else {
				Debug.Log("p0 0");
				gm.setObjEvent("panel0_0");
			}
			
		}


	}

}
