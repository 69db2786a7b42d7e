/*
 * Sits on each room object and holds which of three panels (LEFT, CENTER, RIGHT) is showing. At
 * start it registers the room's name with BackControl and reactivates the scroll buttons. If
 * isScroll is set, it also binds both buttons to this room and enables them, but during an event
 * they are deactivated again.
 */
using UnityEngine;

public class roomScrollControls : MonoBehaviour {

	public bool isScroll;
	/// <summary>
	/// Read and written by roomScrollLeft and roomScrollRight; every room starts at CENTER.
	/// </summary>
	public string pos = string.Empty;

	// Use this for initialization
	void Start () {
		this.pos = "CENTER";

		GameObject.Find("BackControl").GetComponent<BackControl>().setRoomName(gameObject.name);
		// Reactivating is needed because BackControl.runRoomSelectBtn deactivated them before the
		// scene load.
		GameObject.Find("BackControl").GetComponent<BackControl>().setScrollActive(true);
		GameObject.Find("BackControl").GetComponent<BackControl>().setScroll(this.isScroll);

		if (this.isScroll) {
			GameObject.Find ("scrollLeftBtn").GetComponent<roomScrollLeft> ().setControlRoom (gameObject.name);
			GameObject.Find ("scrollRightBtn").GetComponent<roomScrollRight> ().setControlRoom (gameObject.name);
						
			if (GameObject.Find ("GameManager").GetComponent<GameManager> ().isEvent) {
				GameObject.Find("BackControl").GetComponent<BackControl>().setScrollActive(false);
			}
		} 
	}

	public string rePosition(){
		return this.pos;
	}

	public void setPosition(string newPos){
		this.pos = newPos;
	}

}
