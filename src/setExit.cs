/*
 * Exit click, acting only while doors_manager reports the door open. It plays effect 0, blocks
 * clicks, replays "doorOpen" after 0.97 seconds and moves on after 1 second. Below stage 9 it
 * advances room05 and shows a numbered event. At stage 9 or later it loads "Scene" additively,
 * shows "exit_10" and removes the doors and the last stage.
 */
using UnityEngine;

public class setExit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		if (GameObject.Find ("doors").GetComponent<doors_manager>().isOpen) {
			EffectManager.Instance.setMakeEffect(0);
			gameObject.collider2D.enabled = false;
			// Both delays start together, so the door animation resets just before the stage
			// changes.
			Invoke("setDoorAnimeReset", 0.97f);
			Invoke ("setNextStage",1.0f);
		}
	}
	
	void setDoorAnimeReset(){
		GameObject.Find ("doors").GetComponent<Animator>().enabled = true;
		GameObject.Find ("doors").GetComponent<Animator>().Play("doorOpen",0,0f);
		// Clearing isOpen makes further exit clicks do nothing until the next puzzle opens the
		// door.
		GameObject.Find ("doors").GetComponent<doors_manager>().isOpen = false;
	}
	
	void setNextStage(){
		int stage = GameObject.Find ("room05").GetComponent<room05_manager> ().reStageNumber ();
		if (stage >= 9) {
			Application.LoadLevelAdditive ("Scene");
			GameObject.Find ("GameManager").GetComponent<GameManager>().setObjEvent("exit_10");
			Destroy (GameObject.Find ("doors").gameObject);
			GameObject.Find ("door_j").SetActive(false);
		} else {
			GameObject.Find ("doors").GetComponent<Animator> ().enabled = false;
			GameObject.Find ("room05").GetComponent<room05_manager> ().setNextStage ();
			// Uses a two-digit number, so leaving stage 3 gives "door5_04".
			string eventCode = "door5_" + (stage+1).ToString ("00");
			GameObject.Find ("GameManager").GetComponent<GameManager>().setObjEvent(eventCode);
		}

	}
}
