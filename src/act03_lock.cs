/*
 * One dial of a four-digit lock. A tap, while no game event runs, plays the lock animation and
 * turns off the collider. setNumber steps the digit, shows its sprite, turns the collider back on
 * and asks the lock manager on subA to check every dial.
 */
using UnityEngine;

public class act03_lock : MonoBehaviour {
	private int number;
    public Sprite[] numberSprite;

	// Use this for initialization
	void Start () {
		number = 0;
		gameObject.GetComponent<SpriteRenderer> ().sprite = numberSprite [number];
	}
	
	public void setNumber(){
		// Steps 0 to 9 and wraps 9 back to 0, so numberSprite needs ten sprites, one per digit.
		number = (number + 1) % 10;
		gameObject.GetComponent<SpriteRenderer> ().sprite = numberSprite [number];
		gameObject.collider2D.enabled = true;
		GameObject.Find ("subA").GetComponent<act03_lockmanager> ().checkLockNumber ();
		}

	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			gameObject.GetComponent<Animator> ().enabled = true;
			gameObject.GetComponent<Animator> ().Play ("lock_Anime", 0, 0.0f);
			gameObject.collider2D.enabled = false;
		}
	}

	public void setAnimeOff(){
		gameObject.GetComponent<Animator> ().enabled = false;
		}
	
	public int reNumber(){
		return number;
		}
}
