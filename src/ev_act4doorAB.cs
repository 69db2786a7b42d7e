/*
 * On tap, starts fakedoorAB_1 if key 2 has been used, else fakedoorAB_0.
 */
using UnityEngine;

public class ev_act4doorAB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {

			bool key2Used = gameM.checkItemUsed ("item_key2");
			if (key2Used == true) {
				gameM.setObjEvent ("fakedoorAB_1");

				} else {
				gameM.setObjEvent ("fakedoorAB_0");

				}
			}
		}
}
