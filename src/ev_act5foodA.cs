/*
 * A tap opens the door via room05_manager.
 */
using UnityEngine;

public class ev_act5foodA : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen(true);

		}
}
