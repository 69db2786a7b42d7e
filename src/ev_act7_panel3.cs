/*
 * Clicking panel 3 while no event runs starts panel3_1 if 07_panel3Open is set, otherwise
 * panel3_0.
 */
using UnityEngine;

public class ev_act7_panel3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseUpAsButton () {

		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		
		if (!gm.isEvent) {
			
			bool panel3Open = gm.checkMapEventFlag("07_panel3Open");
			
			if (panel3Open) {
				gm.setObjEvent("panel3_1");
			} else {
				gm.setObjEvent("panel3_0");
			}
			
		}
		
		
	}
}
