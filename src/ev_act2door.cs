using UnityEngine;

public class ev_act2door : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool cH = gM.checkMapEventFlag ("02_doorTch");
			bool cU = gM.checkItemUsed ("item_key1");

			// Using item_key1 starts event03, which takes priority over the touched flag.
			if(cU){
				gM.eventSetting ("event03");
			}else if (cH) {
				gM.setObjEvent ("door_1");
			} else {
				gM.setObjEvent ("door_0");
			}
		}
	}

}
