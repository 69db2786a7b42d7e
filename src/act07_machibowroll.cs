/*
 * Lets the player drag this handle to rotate its parent. While the parent's act07_machibow reports
 * isMoving, the angle from the parent's screen position to the pointer sets the parent's z
 * rotation and marks it selected. Both colliders are switched off from press to release.
 */
using System;
using UnityEngine;

public class act07_machibowroll : MonoBehaviour {
	private Vector3 screenToWorldPointPosition;
	private GameObject parent;

	// Use this for initialization
	void Start () {
		parent = this.gameObject.transform.parent.gameObject;
	}
	
	void OnMouseDown() {
		gameObject.collider2D.enabled = false;
		parent.collider2D.enabled =false;
	}

	void OnMouseDrag() {

		if (parent.GetComponent<act07_machibow>().isMoving()) {

			Vector3 mousePosition = Input.mousePosition;

			Vector3 rollPosition = parent.transform.position;
			// The parent's world position is converted to screen pixels so it can be compared with
			// Input.mousePosition.
			rollPosition = UnityEngine.Camera.main.WorldToScreenPoint(rollPosition);

			// ラジアンを求めます
			float dx = mousePosition.x - rollPosition.x;
			float dy = mousePosition.y - rollPosition.y;

			// Pointer positions within one pixel of the pivot on both axes leave the rotation
			// unchanged.
			if (Math.Abs(dx) > 1f || Math.Abs(dy) > 1f) {

				// 角度を取得して、画像の角度を回転させます
				double rad = Math.Atan2(dy, dx);
				double degree = rad * (180 / Math.PI);

				// Subtracting 90 makes a pointer straight above the pivot give 0. For example, dx
				// 0 and dy 10 give atan2 of 90 degrees, so z is 0.
				var angle = degree-90;

				Vector3 euler = parent.transform.eulerAngles;
				euler.z = (float)angle;

				this.gameObject.transform.parent.gameObject.transform.eulerAngles = euler;
				parent.GetComponent<act07_machibow>().isSelect = true;

				Debug.Log("isSelect ture");

			}

		}

	}

	void OnMouseUp() {
		gameObject.collider2D.enabled = true;
		parent.collider2D.enabled = true;
	}
}
