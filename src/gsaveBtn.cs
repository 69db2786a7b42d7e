/*
 * Save button: in room05 it refuses with the cancel sound and the saveNG event. In any other room
 * it plays the confirm sound, runs init.saveRun in normal mode and raises saveOK.
 */
using UnityEngine;

public class gsaveBtn : MonoBehaviour {
	private GameManager gameM;

	// Use this for initialization
	void Start () {
		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	void OnMouseUpAsButton(){
	string nowRoomName = GameObject.Find("BackControl").GetComponent<BackControl>().roomsName;
 
	 if(nowRoomName == "room05"){
			//room05ではセーブしない
			SoundManager.Instance.PlaySE(3);//キャンセル音
			gameM.setObjEvent("saveNG");
		}else{
			SoundManager.Instance.PlaySE(2);//決定音
			init saveFile = GameObject.Find("init").GetComponent<init>();
			saveFile.saveRun("normal");//normalでセーブするよ
			gameM.setObjEvent("saveOK");
		}
	}
	
}
