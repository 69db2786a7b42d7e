/*
 * Floor panel: a click outside an event starts its animation and shows "floorpanel_0". setAnimeOff
 * stops the animator and the collider. setFloorBreakC replays "floortail" from its start until
 * "05_floorBreak" is set.
 */
using UnityEngine;

public class ev_act5floor : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			GetComponent<Animator>().enabled = true;
			gm.setObjEvent("floorpanel_0");
		}
	}

	private void setAnimeOff(){
		gameObject.collider2D.enabled = false;
		GetComponent<Animator>().enabled = false;
	}

	private void setFloorBreakC(){
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool floorBreak = gm.checkMapEventFlag("05_floorBreak");
		if (floorBreak==false) {
			GetComponent<Animator>().Play("floortail",0,0f);
		}
	}
}
