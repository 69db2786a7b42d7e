using UnityEngine;

public class ev_act4matchbox : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Only hidden here, not destroyed, so clicks still give "bowlmatch_1" or "bowlmatch_2".
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool checkT = gameM.checkMapEventFlag ("04_matchBGet");
		if (checkT == true) {
			gameObject.renderer.enabled = false;
			}
		}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			// Having seen the hole overrides whether the matchbox was taken.
			bool checkT = gameM.checkMapEventFlag("04_holeWatch");
			if (checkT == true) {
				gameM.setObjEvent ("bowlmatch_2");
				}
			else {
				bool checkT1 = gameM.checkMapEventFlag ("04_matchBGet");
				if (checkT1 == true) {
					gameM.setObjEvent ("bowlmatch_1");
					}
				else {
					gameM.setObjEvent ("bowlmatch_0");
					gameObject.GetComponent<Animator> ().enabled = true;
					// Only the first take animates; an animation event then calls setMachiboxGet.
					gameObject.GetComponent<Animator> ().Play ("machibox_w");
					}
				}
			}
		}

	/// <summary>
	/// Plays the taken clip only when the event actually granted the box.
	/// </summary>
	void setMachiboxGet(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool checkT = gameM.checkMapEventFlag ("04_matchBGet");
		if (checkT == true) {
			gameObject.GetComponent<Animator> ().Play ("machibox_g",0,0.0f);
			}
		}

	/// <summary>
	/// Called at the end of the clip; it hides the box without destroying it.
	/// </summary>
	void setAnimeOff(){
	
		gameObject.renderer.enabled = false;
		gameObject.GetComponent<Animator> ().enabled = false;
		}
	}
