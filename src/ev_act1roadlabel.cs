/*
 * On click, when no event is running, plays roadlabel_1 once 01_roadTch is set, otherwise
 * roadlabel_0.
 */
using UnityEngine;

public class ev_act1roadlabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool roadTch = gM.checkMapEventFlag ("01_roadTch");
			
			if (roadTch) {
				gM.setObjEvent ("roadlabel_1");
			} else {
				gM.setObjEvent ("roadlabel_0");
			}
		}
	}

}
