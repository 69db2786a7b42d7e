/*
 * On tap, starts plant_1 if the plant flag is set, else plant_0.
 */
using UnityEngine;

public class ev_act4plant : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool plantTch = gameM.checkMapEventFlag("04_plantTch");
			if (plantTch == true) {
				gameM.setObjEvent("plant_1");
				}
			else {
				gameM.setObjEvent ("plant_0");
				}
			}
		}

}
