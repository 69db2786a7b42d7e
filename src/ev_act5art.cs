/*
 * Artwork that turns its animator on when tapped and its collider off, so it reacts only once.
 */
using UnityEngine;

public class ev_act5art : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.collider2D.enabled = false;
		}
	
	void setAnimeOff(){
		gameObject.GetComponent<Animator> ().enabled = false;
		}
}
