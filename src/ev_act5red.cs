/*
 * Red cable click, only when no event is running. Before "05_cableTch" it shows "colorcable_0".
 * After that flag, and before "05_cutting", having the "05_penchiGet" flag and "item_penchi" in
 * use starts the animation, blocks clicks and shows "cablecutDenger"; otherwise it shows
 * "colorcable_1".
 */
using UnityEngine;

public class ev_act5red : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool cableTch = gm.checkMapEventFlag("05_cableTch");
			if(cableTch){
				bool cutting = gm.checkMapEventFlag("05_cutting");
				// Once the cable is cut, a click only logs.
				if(cutting){
					Debug.Log ("CUT End");
				}else{
					bool penchiGet = gm.checkMapEventFlag("05_penchiGet");
					bool useItem = gm.checkItemUsed("item_penchi");
					if(penchiGet && useItem!=false){
						GetComponent<Animator>().enabled = true;
						gameObject.collider2D.enabled = false;
						gm.setObjEvent("cablecutDenger");
					}else {
						gm.setObjEvent("colorcable_1");
					}
				}
			}else{
				gm.setObjEvent("colorcable_0");
			}
		}
	}

	/// <summary>
	/// Starts the "denger" animation on "obj_danger".
	/// </summary>
	private void setCutting(){
		Debug.Log ("cutting");
		GameObject.Find("obj_danger").GetComponent<Animator>().enabled = true;
		GameObject.Find("obj_danger").GetComponent<Animator>().Play("denger");
	}
	
	/// <summary>
	/// Stops this animator and makes the cable clickable again.
	/// </summary>
	private void setAnimeOff(){
		GetComponent<Animator>().enabled = false;
		gameObject.collider2D.enabled = true;
	}
}
