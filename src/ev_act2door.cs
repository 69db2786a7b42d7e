/*
 * On click, when no event is running, starts event03 if item_key1 has been used. Otherwise it
 * plays door_1 or door_0 depending on 02_doorTch.
 */
using UnityEngine;

public class ev_act2door : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool doorTch = gM.checkMapEventFlag ("02_doorTch");
			bool key1Used = gM.checkItemUsed ("item_key1");

			// A used key takes precedence over the door flag and goes through eventSetting instead
			// of setObjEvent.
			if(key1Used){
				gM.eventSetting ("event03");
			}else if (doorTch) {
				gM.setObjEvent ("door_1");
			} else {
				gM.setObjEvent ("door_0");
			}
		}
	}

}
