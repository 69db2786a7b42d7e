/*
 * At start, asks GameManager to set up event04, then disables this component.
 */
using UnityEngine;

public class setEvent04 : MonoBehaviour {
	
	void Start () {
		
		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		gm.eventSetting ("event04");
		gameObject.GetComponent<setEvent04>().enabled = false;
	}
	
}
