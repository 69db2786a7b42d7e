/*
 * Door sprite that opens on tap only if room05_manager reports the door open. Success plays
 * doorOpen and sound 7, and failure plays sound 8. setDoor swaps in a new door sprite, resets the
 * rotation and plays the setdoor animation. isOpen turns true only in setAnimeOff.
 */
using UnityEngine;

public class doors_manager : MonoBehaviour {
	public Sprite[] doors;
	public bool isOpen;
	// Use this for initialization
	void Start () {
		isOpen = false;
		}
	
	public void setDoor(int index){
		gameObject.GetComponent<SpriteRenderer> ().sprite = doors [index];
		gameObject.collider2D.enabled = true;
		// Clears any rotation left from an earlier door before the setdoor animation plays.
		gameObject.transform.rotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<Animator> ().Play ("setdoor", 0, 0.0f);
		}

	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			setDoorOpened ();
			}
		}

	public void setDoorOpened(){
		if (GameObject.Find ("room05").GetComponent<room05_manager> ().reDoorOpen ()) {
			gameObject.GetComponent<Animator> ().enabled = true;
			gameObject.GetComponent<Animator> ().Play ("doorOpen", 0, 0.0f);
			SoundManager.Instance.PlaySE (7);
				// Stage 7 also stops the counter kept by stageH on door_h.
				if (GameObject.Find ("room05").GetComponent<room05_manager> ().reStageNumber () == 7) {
				GameObject.Find ("door_h").GetComponent<stageH> ().setCounterOff ();
					}
			} 
		else {
			Debug.LogError ("do not open");
			SoundManager.Instance.PlaySE(8);
			}
		}

	void setAnimeOff(){
		gameObject.GetComponent<Animator> ().enabled = false;
		isOpen = true;
		}

	void setDoora(){
		gameObject.GetComponent<Animator> ().enabled = false;
		}
}
