/*
 * Painting that shows itself when tapped, turns its collider off and passes its number to stageF.
 */
using UnityEngine;

public class ev_act5kaiga : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		Debug.Log ("kaiga");
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.collider2D.enabled = false;
		// The digit after "obj_kaiga" is the number, so "obj_kaiga3" gives 3.
		int num = int.Parse (gameObject.name.Substring(9,1));
		GameObject.Find ("door_f").GetComponent<stageF> ().setKaigaTouch (num);
		}
}
