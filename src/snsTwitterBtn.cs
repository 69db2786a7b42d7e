/*
 * When clicked, opens Twitter's tweet intent prefilled with an escaped message and link.
 */
using UnityEngine;

public class snsTwitterBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton () {
		Application.OpenURL ("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL ("BL密室游戏『保持通信！』play中！→【http://bralanor.example/】"));
	}
}
