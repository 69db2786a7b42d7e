/*
 * On scene start, plays the "first03_0" object event unless the 03_firstAtc flag is already set,
 * in which case this component disables itself.
 */
using UnityEngine;

public class act03_autorun : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		bool firstAtc = gM.checkMapEventFlag ("03_firstAtc");
		
		if (firstAtc) {
			gameObject.GetComponent<act03_autorun>().enabled = false;
		} else {
			gM.setObjEvent ("first03_0");
		}

	}

}
