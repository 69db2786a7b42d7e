using UnityEngine;

/// <summary>
/// A click outside an event shows "exitwall_1" once "06_exitOpen" is set, or "exitwall_0" before
/// that.
/// </summary>
public class ev_act6_exit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool exitOpen = gm.checkMapEventFlag("06_exitOpen");
			if(exitOpen){
				gm.setObjEvent("exitwall_1");
			}else{
				gm.setObjEvent("exitwall_0");
			}
		}
	}
}
