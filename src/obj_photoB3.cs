/*
 * A collectible that is destroyed at start if photoB3 is already set.
 */
using UnityEngine;

public class obj_photoB3 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool photoB3 = gM.checkMapEventFlag ("photoB3");
		if (photoB3) {
			Destroy (gameObject);
		}

	}

	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool photoB3 = gM.checkMapEventFlag ("photoB3");
			
			// Otherwise, a click plays photoB3_0 and destroys the object.
			if(!photoB3){
				gM.setObjEvent ("photoB3_0");
				
				Destroy(gameObject);
			}		
		}
	}
	
}
