/*
 * On click, when no event is running, plays mirrorB_0 until 01_mirrorBTch is set, then usually
 * mirrorB_1.
 */
using UnityEngine;

public class ev_act1mirrorB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool mirrorBTch = gM.checkMapEventFlag ("01_mirrorBTch");

			if (mirrorBTch) {
				// The clock's millisecond is used as a cheap random value: a ones digit of 2 (one
				// value in ten) picks mirrorB_9.
				int rd = System.DateTime.Now.Millisecond;
				Debug.Log(rd);
				if(rd % 10 == 2){
					gM.setObjEvent ("mirrorB_9");
				}else{
					gM.setObjEvent ("mirrorB_1");
				}
			} else {
				gM.setObjEvent ("mirrorB_0");
			}
		}
	}

}
