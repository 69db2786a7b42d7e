/*
 * On tap, while no game event runs, starts the fakedoorC_0 event.
 */
using UnityEngine;

public class ev_act4doorC : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {

			gameM.setObjEvent ("fakedoorC_0");

			}
		}
	}
