using UnityEngine;

public class ev_act1mizo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// 01_photoDGet takes priority over 01_matchGet, and neither flag gives mizo_00.
	/// </summary>
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool sE = gM.checkMapEventFlag ("01_photoDGet");
			bool sE2 = gM.checkMapEventFlag ("01_matchGet");
			
			if (sE) {
				gM.setObjEvent ("mizo_1");
			} else if(sE2){
				gM.setObjEvent ("mizo_0");
			} else {
				gM.setObjEvent ("mizo_00");
			}
		}
	}

}
