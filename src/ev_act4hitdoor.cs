/*
 * On tap, after key 2 is used, adds the scene named "scene" and starts hitdoor_1; otherwise starts
 * hitdoor_0.
 */
using UnityEngine;

public class ev_act4hitdoor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool key2Used = gameM.checkItemUsed ("item_key2");
			if (key2Used == true) {
				// Additive loading keeps the current scene's objects, including GameManager,
				// loaded.
				Application.LoadLevelAdditive("scene");
				gameM.setObjEvent ("hitdoor_1");
				} else {
				gameM.setObjEvent ("hitdoor_0");
				}
			}
		}
}
