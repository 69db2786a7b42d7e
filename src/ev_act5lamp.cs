/*
 * Lamp whose sprite shows when lit. setLapm toggles it, and a tap can only switch it off.
 */
using UnityEngine;

public class ev_act5lamp : MonoBehaviour {
	private bool isLamp;

	// Use this for initialization
	void Start () {
		isLamp = false;
		}

	void OnMouseUpAsButton(){
		if (isLamp) {
			setLapm();
		}
	}

	public void setLapm(){
		isLamp = !isLamp;
		gameObject.GetComponent<SpriteRenderer> ().enabled = isLamp;
		}
	
	public bool reLamp(){
		return isLamp;
		}
}
