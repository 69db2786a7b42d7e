using UnityEngine;

public class ev_act3puddle : MonoBehaviour {
	/// <summary>
	/// Counts clicks made while no event runs; it is not saved, so it resets with the scene.
	/// </summary>
	private int touch;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			touch++;
			bool checkT1 = gameM.checkItemUsed ("item_photoD");
			bool checkT2 = gameM.checkItemUsed ("item_photoC");
			Debug.Log (checkT1);
			Debug.Log (checkT2);
			// photoC outranks photoD when both have been used.
			if (checkT2 == true||checkT1==true) {
				if (checkT2 == true) {
					gameM.setObjEvent ("puddle_2");
				}
			else {
					gameM.setObjEvent ("puddle_1");
				}
			}
			else {
				bool checkT = gameM.checkMapEventFlag ("03_puddle");
				bool checkT3 = gameM.checkMapEventFlag ("03_photoCGet");
				bool checkT4 = gameM.checkMapEventFlag ("photoA3");
				// The hidden photo appears only after more than five clicks, once "03_puddle" and
				// "03_photoCGet" are set and "photoA3" is not.
				if (checkT == true && checkT4 == false && checkT3 != false && touch>5) {
					gameM.setObjEvent ("photoA3_0");
				} else {
					gameM.setObjEvent ("puddle_0");
					}
				}
			}
		}
}
