/*
 * Puddle that picks an event from items used, map flags and a tap count. Using photo C wins over
 * photo D.
 */
using UnityEngine;

public class ev_act3puddle : MonoBehaviour {
	/// <summary>
	/// Counts only taps made while no event runs; it is never reset.
	/// </summary>
	private int touch;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			touch++;
			bool photoDUsed = gameM.checkItemUsed ("item_photoD");
			bool photoCUsed = gameM.checkItemUsed ("item_photoC");
			Debug.Log (photoDUsed);
			Debug.Log (photoCUsed);
			if (photoCUsed == true||photoDUsed==true) {
				if (photoCUsed == true) {
					gameM.setObjEvent ("puddle_2");
				}
			else {
					gameM.setObjEvent ("puddle_1");
				}
			}
			else {
				bool puddle = gameM.checkMapEventFlag ("03_puddle");
				bool photoCGet = gameM.checkMapEventFlag ("03_photoCGet");
				bool photoA3 = gameM.checkMapEventFlag ("photoA3");
				// The photo A3 event needs the puddle flag, photo C taken, photo A3 not yet seen,
				// and at least six counted taps.
				if (puddle == true && photoA3 == false && photoCGet != false && touch>5) {
					gameM.setObjEvent ("photoA3_0");
				} else {
					gameM.setObjEvent ("puddle_0");
					}
				}
			}
		}
}
