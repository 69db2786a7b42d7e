/*
 * On click, when no event is running, plays mirrorA_1 once 01_mirrorATch is set, otherwise
 * mirrorA_0.
 */
using UnityEngine;

public class ev_act1mirrorA : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool mirrorATch = gM.checkMapEventFlag ("01_mirrorATch");
			
			if (mirrorATch) {
				gM.setObjEvent ("mirrorA_1");
			} else {
				gM.setObjEvent ("mirrorA_0");
			}
		}
	}
	
}
