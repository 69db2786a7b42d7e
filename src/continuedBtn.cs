/*
 * Resumes a saved game from the title when clicked: the BGM fades out, an effect plays, and three
 * timed callbacks load the start scene, add the game scene and load the save data. The managers
 * then restore their state, and play resumes in either a saved event or a saved room. The button
 * survives the scene loads through DontDestroyOnLoad so that its Invoke calls still fire, and it
 * destroys itself afterwards.
 */
using UnityEngine;

public class continuedBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton()
	{
		SoundManager.Instance.feadOutBGM();
		DontDestroyOnLoad(gameObject);
		SoundManager.Instance.PlaySE(0);
		EffectManager.Instance.setMakeEffect(1);
		Invoke("setStart",1.1f);
		Invoke("setScene",1.2f);
		Invoke("setContinued",1.4f);
		// Disabling the collider stops a second click from queuing the sequence again.
		gameObject.collider2D.enabled=false;
	}
	void setStart(){
		Application.LoadLevel("start");
	}
	void setScene(){
		Application.LoadLevelAdditive("scene");
		init im=GameObject.Find("init").GetComponent<init>();
		im.setGameDatas();
		im.gameDataLoad();
	}
	void setContinued(){
		GameObject eventScene;
		eventScene = GameObject.Find("EventScene");
		init im=GameObject.Find("init").GetComponent<init>();
		GameManager gm=GameObject.Find("GameManager").GetComponent<GameManager>();
		gm.setDataLoad();
		ItemManager nm=GameObject.Find("ItemManager").GetComponent<ItemManager>();
		nm.setDataLoad();
		LineManager lm=GameObject.Find("LineManager").GetComponent<LineManager>();
		lm.setDataLoad();
		BackControl bc=GameObject.Find("BackControl").GetComponent<BackControl>();
		bc.setRoomSelectBtn();
		if(im.EventStart=="1"){
			switch(im.EventCode){
			case "event01":
				eventScene.GetComponent<setEvent01>().enabled=true;
				break;
			case "event04":
				eventScene.GetComponent<setEvent04>().enabled=true;
				break;
			case "event07":
				eventScene.GetComponent<setEvent07>().enabled=true;
				break;
			}
		}else{
			Debug.Log("bgm");
			SoundManager.Instance.PlayBGM(3);
			Application.LoadLevel(im.SceneRoom);
		}
		Destroy(gameObject,0.5f);
	}
}
