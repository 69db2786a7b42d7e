/*
 * Shows one digit sprite; num indexes numbers directly, so it must be within its length.
 */
using UnityEngine;

public class ev_act5cnt : MonoBehaviour {
	public Sprite[] numbers;

	// Use this for initialization
	void Start () {
	}
	
	public void setNumbers(int num){
		gameObject.GetComponent<SpriteRenderer>().sprite = numbers[num];
	}
}
