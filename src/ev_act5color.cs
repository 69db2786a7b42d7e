/*
 * A colour tile: a click reveals it, blocks further clicks and reports its index to stageI.
 */
using UnityEngine;

public class ev_act5color : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		gameObject.collider2D.enabled = false;
		// Reads the tenth character, so "obj_color3" gives 3.
		int num = int.Parse( this.gameObject.name.Substring(9,1));
		GameObject.Find("door_i").GetComponent<stageI>().setColorTouch(num);
		SoundManager.Instance.PlaySE(14);
	}
}
