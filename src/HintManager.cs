/*
 * Shows a hint for the current room in an overlay and closes it on tap. When the overlay becomes
 * visible it reads the room name from BackControl. It then picks a hint key from a random roll
 * plus GameManager event flags, or from room05's stage number. It looks that key up in the
 * database text asset and shows the line after it in hintText. Tapping plays the close animation,
 * then ends hint mode and destroys the overlay.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HintManager : MonoBehaviour {

	//____public____
	public TextAsset database;//データベース読み込み

	//____private____
	private GameObject hintText;//フィールドのテキスト
	private GameManager gameM;
	private float blank_x;

	private void Awake(){
		// The count includes this object, so an overlay loaded while another already exists sees
		// two and removes itself.
		GameObject[] hintManager = GameObject.FindGameObjectsWithTag("HintManager");
		if(hintManager.Length>1){
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		float scale = Screen.height / 1280f;
		// This is the side margin left when a 720x1280 layout is scaled to the screen height. On
		// 1080x1920 the scale is 1.5 and the margin is 0, so fontSize is 1080/15 = 72 and
		// lineSpacing is (1920/19.5)/72, about 1.37.
		blank_x = (Screen.width - 720f * scale) / 2;

		hintText = GameObject.Find("hintText");
		GUIText text = hintText.GetComponent<GUIText>();
		text.fontSize = (int)((Screen.width-blank_x*2)/15);
		text.lineSpacing = (Screen.height/19.5f)/text.fontSize;

		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();

	}

	void OnMouseUpAsButton(){
		Animator anim = gameObject.GetComponent<Animator>();
		anim.Play("activeOff");
		
		// The one-second delay lets activeOff play before GameManager leaves hint mode and the
		// overlay is destroyed.
		Invoke("setHintOff",1.0f);
	}

	//カメラに映ったとき
	void OnBecameVisible(){
		Animator anim = gameObject.GetComponent<Animator>();
		anim.Play("activeOn");
		BackControl back = GameObject.Find("BackControl").GetComponent<BackControl>();

		//何号室かをとりあえず取得
		string roomName = back.roomsName;
		string searchStr = string.Empty;
		string textStr = string.Empty;

		int number = 0;
		System.Random rnd = new System.Random();
		// Next(100) yields 0 to 99. Values 51 to 99 try a flag-dependent hint, and room05 always
		// does; other rolls keep the generic hint0.
		number = rnd.Next(100);

		searchStr = roomName+"_hint0";

		if(number > 50 || roomName == "room05"){//50%でヒントランダム以外のフィールド
		switch(roomName){
			case "room01":
				bool mirror,photo;
				mirror = gameM.checkMapEventFlag("01_mirrorATch");
				photo = gameM.checkMapEventFlag("01_photoDGet");

				// With both flags set, rolls 76 to 99 prefer hint1 and rolls 51 to 75 prefer
				// hint2. With neither flag set, the key stays hint0.
				if(number > 75){
					if(mirror){
						searchStr = roomName+"_hint1";
					}else if(photo){
						searchStr = roomName+"_hint2";
					}
				}else{
					if(photo){
						searchStr = roomName+"_hint2";
					}else if(mirror){
						searchStr = roomName+"_hint1";
					}
				}
				break;
			case "room03":
				bool puddle,button;
				puddle = gameM.checkMapEventFlag("03_puddle");
				button = gameM.checkMapEventFlag("03_buttonTch");

				if(number > 75){
					if(puddle){
						searchStr = roomName+"_hint1";
					}else if(button){
						searchStr = roomName+"_hint2";
					}
				}else{
					if(button){
						searchStr = roomName+"_hint2";
					}else if(puddle){
						searchStr = roomName+"_hint1";
					}
				}

				break;
			case "room04":
				bool matchBGet;
				matchBGet = gameM.checkMapEventFlag("04_matchBGet");
				if(matchBGet){
					searchStr = roomName+"_hint1";
				}
				break;
			case "room05":
				int stage;
				room05_manager room05_manager = GameObject.Find("room05").GetComponent<room05_manager>();
				stage = room05_manager.reStageNumber();
				if(stage < 10){
					// Stage 3 gives room05_hint3; a stage of 10 or more falls back to
					// room05_hint0.
					searchStr = roomName+"_hint"+stage.ToString("0");
				}
								
				break;
			case "room06":
				bool exitOpen;
				exitOpen = gameM.checkMapEventFlag("06_exitOpen");
				if(exitOpen){
					searchStr = roomName+"_hint1";
				}
				break;
			case "room07":

				break;
		}
		}

		//databaseから文字列を取り出す
		searchStr = "["+searchStr+"]";

		string[] textData = database.text.Split(new char[]{'\n'});
		string getText = string.Empty;

		for(int i=1;i<textData.Length;i++){
			if(textData[i] == searchStr){
			getText = textData[i+1];
			Debug.Log(getText);
			GUIText text = hintText.GetComponent<GUIText>();
			text.text = getText.Replace("_","\n");
			break;
			}
		}

	}

	private void setHintOff(){
		GameManager gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameM.setHintModeOff();
		Destroy(gameObject);
	}
	
}
