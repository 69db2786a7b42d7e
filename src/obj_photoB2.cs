/*
 * On click, if photoB2 is unset, plays photoB2_0 and destroys the object. It has no start-time
 * check.
 */
using UnityEngine;

public class obj_photoB2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		
		if (!gM.isEvent) {
			
			bool photoB2 = gM.checkMapEventFlag ("photoB2");

			if(!photoB2){
				gM.setObjEvent ("photoB2_0");

				Destroy(gameObject);
			}		
		}
	}

	/// <summary>
	/// Stops the Animator and enables the 2D collider, making the object clickable.
	/// </summary>
	private void setAnimeOff(){
		gameObject.GetComponent<Animator> ().enabled = false;
		gameObject.collider2D.enabled = true;
	}

}
