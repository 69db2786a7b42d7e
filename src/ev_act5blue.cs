/*
 * Blue cable click, only when no event is running. Before "05_cableTch" it shows "colorcable_0".
 * After that flag, and before "05_cutting", it needs both the "05_penchiGet" flag and
 * "item_penchi" in use; otherwise it shows "colorcable_1". A cut plays this object's animation,
 * blocks clicks, shows "cablecutNotDenger" and opens the doors 4.5 seconds later.
 */
using UnityEngine;

public class ev_act5blue : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool cableTch = gm.checkMapEventFlag("05_cableTch");
			if(cableTch){
				Debug.Log ("cableTch");
				bool cutting = gm.checkMapEventFlag("05_cutting");
				if(cutting){
					Debug.Log ("CUT End");
				}else{
					Debug.Log ("not cut");
					bool penchiGet = gm.checkMapEventFlag("05_penchiGet");
					bool useItem = gm.checkItemUsed("item_penchi");
					if(penchiGet && useItem!=false){
						Debug.Log ("penchi");
						gameObject.GetComponent<Animator>().enabled = true;
						gameObject.collider2D.enabled = false;
						gm.setObjEvent("cablecutNotDenger");
						// setOpen is invoked by name after the delay.
						Invoke("setOpen",4.5f);
					}else {
						Debug.Log ("not penchi");
						gm.setObjEvent("colorcable_1");
					}
				}
			}else{
				gm.setObjEvent("colorcable_0");
			}
		}
	}

	private void setOpen(){
		GameObject.Find ("doors").GetComponent<doors_manager> ().setDoorOpened ();
	}

	private void setCutting(){
		Debug.Log ("cutting");
		GameObject.Find("obj_danger").GetComponent<Animator>().enabled = true;
		GameObject.Find("obj_danger").GetComponent<Animator>().Play("dengerNot");
	}
	
	/// <summary>
	/// Makes the cable clickable again and marks the room05 door as open.
	/// </summary>
	private void setAnimeOff(){
		GetComponent<Animator>().enabled = false;
		gameObject.collider2D.enabled = true;
		GameObject.Find("room05").GetComponent<room05_manager>().setDoorOpen(true);
	}
}
