/*
 * On click, when no event is running, plays fenceA_1 if 01_fenceATch is set, otherwise fenceA_0 if
 * 01_photoDGet is set, otherwise fenceA_00.
 */
using UnityEngine;

public class ev_act1fenceA : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool fenceATch = gM.checkMapEventFlag ("01_fenceATch");
			bool photoDGet = gM.checkMapEventFlag ("01_photoDGet");

			// fenceATch outranks photoDGet when both are set.
			if (fenceATch) {
				gM.setObjEvent ("fenceA_1");
			} else if (photoDGet) {
				gM.setObjEvent ("fenceA_0");
			} else {
				gM.setObjEvent ("fenceA_00");
			}
		}
	}

}
