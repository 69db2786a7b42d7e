using UnityEngine;

public class ev_act4doorAB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {

			bool checkT1 = gameM.checkItemUsed ("item_key2");
			// Having used key2 changes the door's reaction.
			if (checkT1 == true) {
				gameM.setObjEvent ("fakedoorAB_1");

				} else {
				gameM.setObjEvent ("fakedoorAB_0");

				}
			}
		}
}
