using UnityEngine;

/// <summary>
/// Destroyed at start if "06_syasinDel" is set. Outside an event, a click shows "syasin_0" until
/// "item_photoD" or "item_photoC" is used. After that it starts the animation, disables the
/// PolygonCollider2D and shows "syasin_2" if "syasin_0" was seen before, or "syasin_1" if not.
/// </summary>
public class ev_act6_syasin : MonoBehaviour {
	int touch;
	// Use this for initialization
	void Start () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool syasinDel = gm.checkMapEventFlag("06_syasinDel");
		Debug.Log (syasinDel);
		if(syasinDel){
			Destroy(gameObject);
		}
	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Both item checks run on every click, before the event guard.
		bool photoDUsed = gm.checkItemUsed("item_photoD");
		bool photoCUsed = gm.checkItemUsed("item_photoC");
		if(gm.isEvent==false){
			if(photoDUsed || photoCUsed){
				gameObject.GetComponent<Animator>().enabled = true;
				GetComponent<PolygonCollider2D>().enabled = false;
				// touch is set only in the no-item branch, so it records whether "syasin_0" was
				// shown.
				if(touch==1){
					gm.setObjEvent("syasin_2");
				}else{
					gm.setObjEvent("syasin_1");
				}
			}else{
				gm.setObjEvent("syasin_0");
				touch = 1;
			}
		}
	}

	/// <summary>
	/// Replays "syasin_d" from its first frame, only once the delete flag is set.
	/// </summary>
	public void checkAnime(){
		Debug.Log ("check D");
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool syasinDel = gm.checkMapEventFlag("06_syasinDel");
		if(syasinDel){
			Debug.Log ("D");
			gameObject.GetComponent<Animator>().Play("syasin_d",0,0f);
		}
	}

	public void setAnimeOff(){
		GetComponent<PolygonCollider2D>().enabled = false;
		gameObject.GetComponent<Animator>().enabled = false;
	}
}
