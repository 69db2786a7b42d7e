/*
 * The object stays in the scene. Its sprite is blanked at start once photoA2 is set.
 */
using UnityEngine;

public class obj_photoA2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool photoA2 = gM.checkMapEventFlag ("photoA2");
		if (photoA2) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		}

	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool photoA2 = gM.checkMapEventFlag ("photoA2");

			// Once photoA2 is set, clicks play photoA2_1; before that, a click plays photoA2_0 and
			// blanks the sprite.
			if (photoA2) {
				gM.setObjEvent ("photoA2_1");
			} else {
				gM.setObjEvent ("photoA2_0");
				gameObject.GetComponent<SpriteRenderer> ().sprite = null;
			}
						
		}
	}

}
