/*
 * Acts as a close button. When GameManager names a sub-room in desSubRoom, it closes that room and
 * disables its own collider for 1.2 seconds, so repeated clicks are ignored.
 */
using UnityEngine;

public class setSubClose : MonoBehaviour {

	private GameManager gameM;

	void Start () {

		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();

	}

	void OnMouseUpAsButton () {
		string subN = gameM.desSubRoom;
		if (subN != string.Empty && subN != null) {
			gameM.setSubRoomOff (subN);
			gameObject.collider2D.enabled = false;
			Invoke ("setReady", 1.2f);
		}
	}
	
	void setReady() {
		gameObject.collider2D.enabled = true;
	}

	private void setSubRommOut() {

	}
}
