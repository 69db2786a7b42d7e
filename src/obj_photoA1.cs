/*
 * A collectible that removes itself at scene start once photoA1 is set, so it does not reappear.
 */
using UnityEngine;

public class obj_photoA1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool photoA1 = gM.checkMapEventFlag ("photoA1");
		if (photoA1) {
			Destroy(gameObject);
		}
	}
		
	private void OnMouseUpAsButton () {
		
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool photoA1 = gM.checkMapEventFlag ("photoA1");
			
			// Clicking plays photoA1_0 and blanks the sprite but keeps the object; later clicks do
			// nothing once photoA1 is set.
			if (!photoA1) {
				gM.setObjEvent ("photoA1_0");
				gameObject.GetComponent<SpriteRenderer> ().sprite = null;
			}
		}
	}
	
}
