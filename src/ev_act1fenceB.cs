/*
 * On click, when no event is running, plays fenceB_1 once 01_fenceATch is set, otherwise fenceB_0.
 */
using UnityEngine;

public class ev_act1fenceB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool fenceATch = gM.checkMapEventFlag ("01_fenceATch");
			
			if (fenceATch) {
				gM.setObjEvent ("fenceB_1");
			} else {
				gM.setObjEvent ("fenceB_0");
			}
		}
	}

}
