/*
 * Shows one digit of a combination lock. A click plays "lock_Anime" and disables the collider.
 * setNumber then advances the digit, swaps the sprite, makes the digit clickable again and has the
 * manager on "subA" recheck every digit.
 */
using UnityEngine;

public class act06_lock : MonoBehaviour {
	int number;
	public Sprite[] numberSprite;
	// Use this for initialization
	void Start () {
		number = 0;
		gameObject.GetComponent<SpriteRenderer> ().sprite = numberSprite [number];
	}

	public void setNumber(){
		// Wraps 9 back to 0, so numberSprite needs at least ten entries.
		number = (number + 1) % 10;
		gameObject.GetComponent<SpriteRenderer> ().sprite = numberSprite [number];
		gameObject.collider2D.enabled = true;
		GameObject.Find("subA").GetComponent<act06_lockmanager>().checkLockNumber();
	}


	void OnMouseUpAsButton () {
		gameObject.GetComponent<Animator>().enabled = true;
		gameObject.GetComponent<Animator>().Play("lock_Anime",0,0f);
		gameObject.collider2D.enabled = false;
	}

	public void setAnimeOff(){
		gameObject.GetComponent<Animator>().enabled = false;
	}

	public int reNumber(){
		return number;
	}
}
