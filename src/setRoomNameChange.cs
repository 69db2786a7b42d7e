/*
 * Shows the room-name sprite at the given index. An out-of-range index logs an error and keeps the
 * current image.
 */
using UnityEngine;

public class setRoomNameChange : MonoBehaviour {

	public Sprite[] roomName;
	
	void Start () {
	
	}

	public void setRoomNameImageChange(int index) {
		if ((index > -1) && (index < roomName.Length)) {
			gameObject.GetComponent<SpriteRenderer>().sprite = roomName[index];
		} else {
			Debug.LogError("roomNameImage is error");
		}
	}
}
