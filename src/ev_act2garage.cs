/*
 * On click, when no event is running, plays garage_2 once item_key1 has been used; otherwise
 * garage_1 or garage_0 depending on 02_garageTch.
 */
using UnityEngine;

public class ev_act2garage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool garageTch = gM.checkMapEventFlag ("02_garageTch");
			bool key1Used = gM.checkItemUsed ("item_key1");

			if(key1Used){
				gM.setObjEvent ("garage_2");
			}else if (garageTch) {
				gM.setObjEvent ("garage_1");
			} else {
				gM.setObjEvent ("garage_0");
			}
		}
	}

}
