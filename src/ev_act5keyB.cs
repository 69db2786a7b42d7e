using UnityEngine;

public class ev_act5keyB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseUpAsButton(){
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.collider2D.enabled = false;
		SoundManager.Instance.PlaySE (17);

		}

	/// <summary>
	/// Called at the end of the clip, so the door opens only after the key animation ends.
	/// </summary>
	void setAnimeOff(){
		gameObject.GetComponent<Animator> ().enabled = false;	
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (true);
		}
}
