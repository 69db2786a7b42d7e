/*
 * A collectible that removes itself at scene start once photoA4 is set.
 */
using UnityEngine;

public class obj_photoA4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool photoA4 = gM.checkMapEventFlag ("photoA4");
		if (photoA4) {
			Destroy(gameObject);
		}
	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool danbo2Del = gM.checkMapEventFlag ("06_danbo2Del");
			bool danbo1Del = gM.checkMapEventFlag ("06_danbo1Del");
			bool photoA4 = gM.checkMapEventFlag ("photoA4");

			// Clicks do nothing until both 06_danbo1Del and 06_danbo2Del are set. After that, one
			// click plays photoA4_0 and destroys the object, as long as photoA4 is still unset.
			if (danbo1Del) {
				if (danbo2Del && !photoA4) {
					gM.setObjEvent ("photoA4_0");
					Destroy (gameObject);
				}
			}
		}
	}
	
}
