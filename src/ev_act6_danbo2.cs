using UnityEngine;

/// <summary>
/// Destroyed at start if "06_danbo2Del" is already set. A click outside an event shows "danbo2_0"
/// until "06_danbo2Tch" is set. After that it shows "danbo2_1", plays "danbo_w" and disables the
/// collider.
/// </summary>
public class ev_act6_danbo2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool danbo2Del = gm.checkMapEventFlag("06_danbo2Del");
		if(danbo2Del){
			Destroy(gameObject);
		}
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			bool danbo2Tch = gm.checkMapEventFlag("06_danbo2Tch");
			if(danbo2Tch){
				gm.setObjEvent("danbo2_1");
				gameObject.GetComponent<Animator>().enabled = true;
				gameObject.GetComponent<Animator> ().Play ("danbo_w");
				gameObject.collider2D.enabled = false;
			}else{
				gm.setObjEvent("danbo2_0");
			}
		}
	}

	/// <summary>
	/// Plays "danbo_d" only once "06_danbo2Del" is set.
	/// </summary>
	private void setDestroy(){
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool danbo2Del = gm.checkMapEventFlag("06_danbo2Del");
		if(danbo2Del){
			gameObject.GetComponent<Animator>().Play("danbo_d");
		}
	}

	/// <summary>
	/// Leaves the collider off after the animation stops.
	/// </summary>
	private void setAnimeOff(){
		gameObject.GetComponent<Animator>().enabled = false;
		gameObject.collider2D.enabled = false;
	}
}
