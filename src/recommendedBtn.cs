/*
 * A click shows a wall ad through the scene's ad utility object.
 */
using UnityEngine;

public class recommendedBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	void OnMouseUpAsButton(){
		GameObject.Find("AdfurikunUtility").GetComponent<AdfurikunUtility>().showWallAd(gameObject);
	}
}
