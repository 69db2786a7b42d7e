/*
 * On tap, starts eacon_1 if the air-conditioner flag is set, else eacon_0.
 */
using UnityEngine;

public class ev_act3eacon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool eaconTch = gameM.checkMapEventFlag ("03_eaconTch");
			if (eaconTch == true) {
				gameM.setObjEvent("eacon_1");
				}
			else{
				gameM.setObjEvent ("eacon_0");
				}
			}
		}
}
