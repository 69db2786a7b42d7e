/*
 * Kanji tile. A tap sends its number and object to stageG on door_g and plays sound 14.
 * setAnimeOff stops the animator and lets the tile be tapped again.
 */
using UnityEngine;

public class ev_act5kanji : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUpAsButton(){
		// Index 9 follows "obj_kanji", so "obj_kanji4" gives 4.
		int number = int.Parse (gameObject.name.Substring (9, 1));
		GameObject.Find ("door_g").GetComponent<stageG> ().setSelect (number,gameObject);
		SoundManager.Instance.PlaySE (14);
		}

	public void setAnimeOff(){
		Debug.Log ("anime _off");
		gameObject.GetComponent<Animator> ().enabled = false;
		gameObject.collider2D.enabled = true;
		}
}
