/*
 * A tap closes the door via room05_manager.
 */
using UnityEngine;

public class ev_act5foodC : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen(false);
		
		}
}
