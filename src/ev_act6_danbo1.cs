/*
 * Destroyed at start if "06_danbo1Del" is already set. Until "06_danbo2Del" is set, a click shows
 * "danbo1_0". After it, the first-stage flag decides: without "06_danbo1Tch" it shows "danbo1_1";
 * with it, it shows "danbo1_2", plays "danbo_w" and blocks clicks.
 */
using UnityEngine;

public class ev_act6_danbo1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool danbo1Del = gm.checkMapEventFlag("06_danbo1Del");
		if(danbo1Del){
			Destroy(gameObject);
		}
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool danbo1Tch = gm.checkMapEventFlag("06_danbo1Tch");
			bool danbo2Del = gm.checkMapEventFlag("06_danbo2Del");
			if(danbo2Del){
				if(danbo1Tch){
					gm.setObjEvent("danbo1_2");
					gameObject.GetComponent<Animator>().enabled = true;
					gameObject.GetComponent<Animator> ().Play ("danbo_w");
					gameObject.collider2D.enabled = false;
				}else{
					gm.setObjEvent("danbo1_1");
				}
			}else{
				gm.setObjEvent("danbo1_0");
			}
		}
	}

	/// <summary>
	/// Plays "danbo_d" only once the delete flag is set; otherwise the object stays.
	/// </summary>
	private void setDestroy(){
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool danbo1Del = gm.checkMapEventFlag("06_danbo1Del");
		if(danbo1Del){
			gameObject.GetComponent<Animator>().Play("danbo_d");
		}
	}
	
	/// <summary>
	/// Leaves the collider off, so the object stays unclickable.
	/// </summary>
	private void setAnimeOff(){
		gameObject.GetComponent<Animator>().enabled = false;
		gameObject.collider2D.enabled = false;
	}
}
