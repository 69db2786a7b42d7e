/*
 * Pipe object. It is hidden at load once key 1 is taken. A tap then gives paipu_1; before that,
 * the tap plays the paipu2 animation and gives paipu_0.
 */
using UnityEngine;

public class ev_act3paipu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool key1Get = gameM.checkMapEventFlag ("03_key1Get");
		if (key1Get == true) {
			setRenderer ();
			}
		}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			bool key1Get = gameM.checkMapEventFlag ("03_key1Get");
			if (key1Get == true) {
				gameM.setObjEvent ("paipu_1");
			} else {
				// Starting paipu2 at the current normalized time keeps the animation in phase
				// instead of restarting it.
				float currentTime = gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime;
				gameObject.GetComponent<Animator> ().Play ("paipu2", 0, currentTime);
				gameM.setObjEvent ("paipu_0");
				}
			}
		}
	
	void setRenderer(){
		gameObject.renderer.enabled = false;
		gameObject.GetComponent<Animator> ().enabled = false;
		}
	
	}
