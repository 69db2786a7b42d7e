/*
 * One dial of the lock. A click starts its Animator and turns off its collider. setAnimeOff
 * restores both and asks the manager on subA to check the combination.
 */
using UnityEngine;

public class act07_numbers : MonoBehaviour {

	public Sprite[] numbers;
	private int number;
	private act07_numbermanager numM;
	
	// Use this for initialization
	void Start () {

		numM = GameObject.Find("subA").GetComponent<act07_numbermanager>();

		number = 0;

	}

	void OnMouseUpAsButton() {
		setNumber();
	}

	private void setNumber() {
		gameObject.GetComponent<Animator>().enabled = true;
		gameObject.collider2D.enabled = false;
	}

	private void setNumberSprite() {
		// Digits wrap from 9 to 0, so numbers needs ten sprites, indexed by digit.
		number = (number + 1) % 10;
		gameObject.GetComponent<SpriteRenderer>().sprite = numbers[number];
	}

	private void setAnimeOff() {
		gameObject.GetComponent<Animator>().enabled = false;
		gameObject.collider2D.enabled = true;

		numM.checkOpen();

	}

	public int reNumber() {
		return number;
	}
}
