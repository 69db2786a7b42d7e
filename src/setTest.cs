/*
 * At start, asks GameManager to set up the event named test.
 */
using UnityEngine;

public class setTest : MonoBehaviour {
	
	void Start () {
		
		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		gm.eventSetting ("test");
	}

	
}
