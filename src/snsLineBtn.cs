/*
 * When clicked, opens LINE's text-share URL with a UTF-8 escaped message carrying the game's link.
 */
using UnityEngine;
using System.Text;

public class snsLineBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton () {
		Application.OpenURL ("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL ("BL密室游戏『保持通信！』play中！→【http://bralanor.example/】", Encoding.UTF8));
	}
}
