using UnityEngine;

/// <summary>
/// Wall panel destroyed at start once "06_exitOpen" is set. Outside an event, the first click shows
/// "kabepanel_0" and later clicks show "kabepanel_1".
/// </summary>
public class ev_act6_kabepanel : MonoBehaviour {
	/// <summary>
	/// Starts at 0 for each instance, so the first message comes back whenever the object is
	/// created again.
	/// </summary>
	int touch;
	// Use this for initialization
	void Start () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		bool exitOpen = gm.checkMapEventFlag("06_exitOpen");
		if(exitOpen){
			Destroy(gameObject);
		}

	}
	
	void OnMouseUpAsButton () {
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.isEvent==false){
			if(touch==1){
				gm.setObjEvent("kabepanel_1");
			}else{
				gm.setObjEvent("kabepanel_0");
				touch = 1;
			}
		}
	}

	private void setAnimeOff(){
		gameObject.GetComponent<Animator>().enabled = false;
	}
}
