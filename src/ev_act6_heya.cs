using UnityEngine;

/// <summary>
/// A click outside an event shows "heya_1" once "06_roomTch" is set, or "heya_0" before that.
/// </summary>
public class ev_act6_heya : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool roomTch = gm.checkMapEventFlag("06_roomTch");
			if(roomTch){
				gm.setObjEvent("heya_1");
			}else{
				gm.setObjEvent("heya_0");
			}
		}
	}
}
