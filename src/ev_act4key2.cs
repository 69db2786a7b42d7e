/*
 * Key 2 inside the matchbox hole. It is removed at load once taken. A tap starts matchboxhole_0
 * and plays key2_w. setKey2Get switches to key2_g only after the pickup flag is set, and
 * setAnimeOff destroys the key.
 */
using UnityEngine;

public class ev_act4key2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool key2Get = gameM.checkMapEventFlag ("04_key2Get");
		if (key2Get == true) {
			Destroy(gameObject);
			}
		}
	
	void OnMouseUpAsButton(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		if (!gameM.isEvent) {
			gameM.setObjEvent ("matchboxhole_0");
			gameObject.GetComponent<Animator> ().enabled = true;
			gameObject.GetComponent<Animator> ().Play ("key2_w");
			}
		}

	void setKey2Get(){
		GameManager gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool key2Get = gameM.checkMapEventFlag ("04_key2Get");
		if (key2Get == true) {
			// The flag check means key2_g plays only after the event has recorded the pickup.
			gameObject.GetComponent<Animator> ().Play ("key2_g",0,0.0f);
			}
		}

	void setAnimeOff(){
		Destroy (gameObject);
		}
}
