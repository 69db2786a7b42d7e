using UnityEngine;

/// <summary>
/// A click outside a running event shows "room06subA_0".
/// </summary>
public class ev_act6_kanji : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			gm.setObjEvent("room06subA_0");
		}
	}
}
