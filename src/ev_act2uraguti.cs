/*
 * On click, when no event is running, plays uraguti_0 until 02_window1Tch is set. After that it
 * plays uraguti_1, then uraguti_2 once 02_uragutiTch is set.
 */
using UnityEngine;

public class ev_act2uraguti : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool window1Tch = gM.checkMapEventFlag ("02_window1Tch");
			bool uragutiTch = gM.checkMapEventFlag ("02_uragutiTch");
			
			if(window1Tch){
				if(uragutiTch){
					gM.setObjEvent ("uraguti_2");
				}else{
					gM.setObjEvent ("uraguti_1");
				}
			}else{
				gM.setObjEvent ("uraguti_0");
			}
		}
	}

}
