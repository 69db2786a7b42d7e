/*
 * At start, asks GameManager to set up event07, then disables this component.
 */
using UnityEngine;

public class setEvent07 : MonoBehaviour {

	void Start () {

		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		gm.eventSetting ("event07");
		gameObject.GetComponent<setEvent07>().enabled = false;
	}
}
