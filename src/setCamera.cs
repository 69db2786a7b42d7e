/*
 * Destroys its own object at start whenever more than one object tagged MainCamera exists.
 */
using UnityEngine;

public class setCamera : MonoBehaviour {

	void Start () {

		GameObject[] camera = GameObject.FindGameObjectsWithTag("MainCamera");
		if (camera.Length > 1) {
			Destroy(gameObject);
		}
	}
}
