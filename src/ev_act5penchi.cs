/*
 * A click outside an event disables this object's collider, starts its animation and shows
 * "penchi_1" if "05_cableTch" is set, or "penchi_0" if it is not. The collider is not turned back
 * on here.
 */
using UnityEngine;

public class ev_act5penchi : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			gameObject.collider2D.enabled = false;
			GetComponent<Animator>().enabled = true;
			bool cableTch = gm.checkMapEventFlag("05_cableTch");
			if(cableTch){
				gm.setObjEvent("penchi_1");
			}else {
				gm.setObjEvent("penchi_0");
			}
		}
	}

	private void setAnimeOff(){
		GetComponent<Animator>().enabled = false;
	}
}
