/*
 * Food object. A tap animates it, closes the door and turns its collider off until setAnimeOff
 * turns it back on. setPhotoB2 reveals and animates obj_photoB2 at most once, and only while the
 * photoB2 flag is unset.
 */
using UnityEngine;

public class ev_act5foodB : MonoBehaviour {
	private bool isPhotoB = true;

	// Use this for initialization
	void Start () {
		isPhotoB = true;
	}
	
	void OnMouseUpAsButton(){
		gameObject.GetComponent<Animator>().enabled = true;
		gameObject.collider2D.enabled = false;
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen(false);
		}

	void setPhotoB2(){
		GameManager gameM =GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool photoB2 = gameM.checkMapEventFlag ("photoB2");
		// isPhotoB stops a second reveal even if the flag is still unset.
		if (isPhotoB&&!photoB2) {
			isPhotoB = false;
			GameObject.Find ("obj_photoB2").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("obj_photoB2").GetComponent<Animator> ().enabled = true;
			}
		}

	void setAnimeOff(){
		gameObject.GetComponent<Animator>().enabled = false;
		gameObject.collider2D.enabled = true;
		}
}
