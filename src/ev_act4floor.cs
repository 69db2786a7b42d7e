/*
 * On tap, starts breakfloor_1 if the floor flag is set, else breakfloor_0.
 */
using UnityEngine;

public class ev_act4floor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool floorTch = gameM.checkMapEventFlag ("04_floorTch");
			if (floorTch == true) {
				gameM.setObjEvent ("breakfloor_1");
				} else {
				gameM.setObjEvent ("breakfloor_0");
				}
			}
		}
	}
