/*
 * Holds a private method that turns off this object's Animator.
 */
using UnityEngine;

public class setSub : MonoBehaviour {
	
	void Start () {
	
	}

	private void subAnimeOff() {
		gameObject.GetComponent<Animator>().enabled = false;
	}

}
