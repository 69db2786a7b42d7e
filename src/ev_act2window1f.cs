/*
 * On click, when no event is running, plays window1f_1 once 02_window1Tch is set, otherwise
 * window1f_0.
 */
using UnityEngine;

public class ev_act2window1f : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool window1Tch = gM.checkMapEventFlag ("02_window1Tch");
			
			if (window1Tch) {
				gM.setObjEvent ("window1f_1");
			} else {
				gM.setObjEvent ("window1f_0");
			}
		}
	}
	
}
