/*
 * At start, asks GameManager to set up event01, then disables this component.
 */
using UnityEngine;

public class setEvent01 : MonoBehaviour {
		
	void Start () {

		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		gm.eventSetting ("event01");
		gameObject.GetComponent<setEvent01>().enabled = false;
	}

}
