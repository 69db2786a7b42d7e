/*
 * On click, when no event is running, plays photoB4_1 once photoB4 is set, otherwise photoB4_0.
 */
using UnityEngine;

public class obj_photoB4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool photoB4 = gM.checkMapEventFlag ("photoB4");
			
			if(photoB4){
				gM.setObjEvent ("photoB4_1");
			}else{
				gM.setObjEvent ("photoB4_0");
			}		
		}
	}
	
}
