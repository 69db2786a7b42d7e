/*
 * On start, finds the object named roomName and swaps its sprite for the inspector-assigned one.
 */
using UnityEngine;

public class setRoomName : MonoBehaviour {
	
	public Sprite myRoomName;
	
	// Use this for initialization
	void Start () {
		
		//roomNameの中身のスプライトの呼び出し
		GameObject roomName = GameObject.Find("roomName");
		// Throws a NullReferenceException if no object named roomName exists.
		SpriteRenderer roomNameSP = roomName.GetComponent<SpriteRenderer>();
		
		//public変数で指定したスプライトに替える。
		roomNameSP.sprite = myRoomName;
		
	}
}
