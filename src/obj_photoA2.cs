using UnityEngine;

/// <summary>
/// Photo A2 is kept after pickup so that later clicks give the photoA2_1 event.
/// </summary>
public class obj_photoA2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool sE = gM.checkMapEventFlag ("photoA2");
		// After pickup only the sprite is cleared; the collider remains so it can still be
		// clicked.
		if (sE) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = null;
		}

	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {

			bool sE = gM.checkMapEventFlag ("photoA2");

			if (sE) {
				gM.setObjEvent ("photoA2_1");
			} else {
				gM.setObjEvent ("photoA2_0");
				gameObject.GetComponent<SpriteRenderer> ().sprite = null;
			}
						
		}
	}

}
