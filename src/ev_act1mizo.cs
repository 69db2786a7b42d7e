/*
 * On click, when no event is running, plays mizo_1 if 01_photoDGet is set, otherwise mizo_0 if
 * 01_matchGet is set, otherwise mizo_00.
 */
using UnityEngine;

public class ev_act1mizo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool photoDGet = gM.checkMapEventFlag ("01_photoDGet");
			bool matchGet = gM.checkMapEventFlag ("01_matchGet");
			
			if (photoDGet) {
				gM.setObjEvent ("mizo_1");
			} else if(matchGet){
				gM.setObjEvent ("mizo_0");
			} else {
				gM.setObjEvent ("mizo_00");
			}
		}
	}

}
