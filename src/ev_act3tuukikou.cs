/*
 * Vent object. It is destroyed at load once the scissors are taken. A tap picks one of four events
 * from the grille and button flags.
 */
using UnityEngine;

public class ev_act3tuukikou : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool scissorsGet = gameM.checkMapEventFlag ("03_scissorsGet");
		if (scissorsGet == true) {
			Destroy(gameObject);
			}
		}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if(!gameM.isEvent){
			bool koushiTch = gameM.checkMapEventFlag("03_koushiTch");
			bool buttonTch = gameM.checkMapEventFlag("03_buttonTch");	
			// The grille flag picks the pair and the button flag picks within it: both set gives
			// tuukikou_3, neither gives tuukikou_0.
			if (koushiTch == true) {
				if (buttonTch == true) {
					gameM.setObjEvent ("tuukikou_3");
				} else {
					gameM.setObjEvent ("tuukikou_2");
					}
				} 
			else {
				if (buttonTch == true) {
					gameM.setObjEvent ("tuukikou_1");
				} else {
					gameM.setObjEvent ("tuukikou_0");
					}
				}
			}
		}
	}
