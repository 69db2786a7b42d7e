/*
 * Matchbox in the bowl. It is hidden at load once taken. A tap picks bowlmatch_2 if the hole was
 * looked at, else bowlmatch_1 if the box is already taken, else bowlmatch_0 plus the machibox_w
 * animation. setMachiboxGet plays machibox_g only once the pickup flag is set, and setAnimeOff
 * hides the box without destroying it.
 */
using UnityEngine;

public class ev_act4matchbox : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool matchBGet = gameM.checkMapEventFlag ("04_matchBGet");
		if (matchBGet == true) {
			gameObject.renderer.enabled = false;
			}
		}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool holeWatch = gameM.checkMapEventFlag("04_holeWatch");
			if (holeWatch == true) {
				gameM.setObjEvent ("bowlmatch_2");
				}
			else {
				bool matchBGet = gameM.checkMapEventFlag ("04_matchBGet");
				if (matchBGet == true) {
					gameM.setObjEvent ("bowlmatch_1");
					}
				else {
					gameM.setObjEvent ("bowlmatch_0");
					gameObject.GetComponent<Animator> ().enabled = true;
					// This is the only branch that starts the animation, so it runs only before
					// pickup.
					gameObject.GetComponent<Animator> ().Play ("machibox_w");
					}
				}
			}
		}

	void setMachiboxGet(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool matchBGet = gameM.checkMapEventFlag ("04_matchBGet");
		if (matchBGet == true) {
			gameObject.GetComponent<Animator> ().Play ("machibox_g",0,0.0f);
			}
		}

	void setAnimeOff(){
	
		// Hiding instead of destroying keeps the object in the scene, unlike the key.
		gameObject.renderer.enabled = false;
		gameObject.GetComponent<Animator> ().enabled = false;
		}
	}
