/*
 * A click outside an event shows "danbo0_1" once "06_danbo1Del" is set, or "danbo0_0" before that.
 */
using UnityEngine;

public class ev_act6_danbo0 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool danbo1Del = gm.checkMapEventFlag("06_danbo1Del");
			if(danbo1Del){
				gm.setObjEvent("danbo0_1");
			}else{
				gm.setObjEvent("danbo0_0");
			}
		}
	}
}
