/*
 * Swaps the background sprite and the room-name image. It also slides the background left, right
 * or back to center with an Animator whose integer parameter type records the position: 0 for
 * center, 1 for left, 2 for right.
 */
using UnityEngine;

public class setBackGround : MonoBehaviour {
	
	public Sprite[] backS;

	void Start () {

	}

	public void setbackground (int index, int roomC) {
	
		// An index outside backS keeps the current sprite, but the room name still updates.
		if ((index > -1) && (index < backS.Length)) {
			gameObject.GetComponent<SpriteRenderer>().sprite = backS[index];
			Debug.Log (index);
		}

		GameObject roomName = GameObject.Find("roomName");

		// A negative roomC skips the room-name change.
		if (roomC >-1) {
			roomName.GetComponent<setRoomNameChange>().setRoomNameImageChange(roomC);
		}

	}

	public void setBackGroundMove (string type) {

		// Speed is reset to 1 on each call because a return to center sets it to -1.
		int nowSprite = gameObject.GetComponent<Animator> ().GetInteger ("type");
		gameObject.GetComponent<Animator> ().speed  = 1f;

		switch (type) {
		case "left":

			// Moves start only from center, so asking for right while at left does nothing.
			if (nowSprite == 0) {
				gameObject.GetComponent<Animator> ().Play ("moveLeft", 0, 0.0f);
				gameObject.GetComponent<Animator> ().SetInteger ("type", 1);
			}

			break;
		case "center":
			if (nowSprite == 1) {
				// Returning plays the clip backward from its end. This happens only once the
				// forward move's normalizedTime is past 1. Before that, only the speed flips and
				// type stays at 1.
				gameObject.GetComponent<Animator> ().speed  = -1f;
				AnimatorStateInfo info = gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0);
				if (info.normalizedTime > 1.0f) {
					gameObject.GetComponent<Animator> ().Play ("moveLeft", 0, 1f);
					gameObject.GetComponent<Animator> ().SetInteger ("type", 0);
				}
			}
			if (nowSprite == 2) {
				gameObject.GetComponent<Animator> ().speed  = -1f;
				AnimatorStateInfo info = gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0);
				if (info.normalizedTime > 1.0f) {
					gameObject.GetComponent<Animator> ().Play ("moveRight", 0, 1f);
					gameObject.GetComponent<Animator> ().SetInteger ("type", 0);
				}
			}
			
			break;
		case "right":
			if (nowSprite == 0) {
				gameObject.GetComponent<Animator> ().Play("moveRight", 0, 0.0f);
				gameObject.GetComponent<Animator> ().SetInteger ("type", 2);
			}
			break;
		}


	}

}
