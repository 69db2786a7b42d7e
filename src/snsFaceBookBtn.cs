/*
 * When clicked, opens the LINE text-share URL with a UTF-8 escaped game message.
 */
using UnityEngine;
using System.Text;

public class snsFaceBookBtn : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		Application.OpenURL ("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL ("BL密室游戏 保持通信！ ", Encoding.UTF8));
	}
}
