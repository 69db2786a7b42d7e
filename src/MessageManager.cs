/*
 * Shows typewriter-style messages and a modal dialog with immediate-mode GUI. messageRun or
 * nBoxMessageText loads the text and resets the timer. Update advances messagePos by elapsed real
 * time and handles clicks that finish or dismiss a message, and OnGUI draws the revealed prefix.
 * While text is revealing, the CharaManager talking flags follow isFudoTalk and isYanagidaTalk,
 * and they are cleared when it completes. dialogRun and dialogOff show and hide a separate box
 * holding the whole text.
 */
using UnityEngine;

public class MessageManager : MonoBehaviour
{
	bool isMessage;
	bool isDialog;
	/// <summary>
	/// Milliseconds per revealed character.
	/// </summary>
	private int messageSpeed = 85;
	private string messageText = string.Empty;
	public GUISkin messageGuiSkin;
	private GameObject talkWindow;
	private GameObject textWindow;
	private GameObject windowArrow;
	private GameObject dialogWindow;
	private GameObject messageWindow;
	public int curTime;
	/// <summary>
	/// Leftover milliseconds carried between frames, so the reveal speed does not drift.
	/// </summary>
	private int saTime;
	/// <summary>
	/// False for box-less messages, which have no window animator to adjust.
	/// </summary>
	private bool isMessBox = true;
	private int messagePos = 0;
	private float blank_x;
	private Color fontColor;
	private CharaManager charaM;

	private bool isFudoTalk;
	private bool isYanagidaTalk;

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		isMessage = false;
		isDialog = false;
		curTime = (int)(Time.realtimeSinceStartup * 1000) + 2000;
		float scale;
		
		scale = Screen.height / 1280.0f;
		blank_x = (Screen.width - 720.0f * scale) / 2.0f;
	}
	
	void Start () {
		//talkbox object get and off
		talkWindow = GameObject.Find("TalkWindow");
		if(talkWindow != null){
			talkWindow.SetActive(false);
		}
		else {
			Debug.LogError("talkbox error");
		}
		//textbox object get and off
		textWindow = GameObject.Find("TextWindow");
		if(textWindow != null){
			textWindow.SetActive(false);
		}
		else {
			Debug.LogError("textbox error");
		}
		//WindowArrow get and off
		windowArrow = GameObject.Find("WindowArrow");
		if(windowArrow != null){
			windowArrow.SetActive(false);
		}
		else {
			Debug.LogError("Arrow error");
		}
		//dialog get and off
		dialogWindow = GameObject.Find("DialogWindow");
		if(dialogWindow != null){
			dialogWindow.SetActive(false);
		}
		else {
			Debug.LogError("dialog error");
		}
		charaM = GameObject.Find("CharaManager").GetComponent<CharaManager>();
	}

	void Update() {
		if (isMessage) {
			if(messagePos >= 1 && messagePos < messageText.Length) {
				checkTalkBegin();
			}
			if (messagePos < messageText.Length) {
				//テキストを現在の状態に
				if (Input.GetMouseButtonDown(0)) {
					messagePos = messageText.Length;
					if(isMessBox){
						Animator messageAnimation = messageWindow.GetComponent<Animator>();
						messageAnimation.speed = 999;
					}
					checkTalkEnd();
				}
				//一文字ずつ表示
				int i = (int)(Time.realtimeSinceStartup * 1000);
				if (i - curTime + saTime >= messageSpeed * 3) {
					curTime = i;
				}
				if (i - curTime + saTime >= messageSpeed) {
					messagePos += (i - curTime + saTime) / messageSpeed;
					saTime = (i - curTime + saTime) % messageSpeed;
					curTime = i;
				}
				//文章が出きったら
				if (messagePos >= messageText.Length) {
					messagePos = messageText.Length;
					windowArrow.SetActive(true);
					checkTalkEnd();
				}
			} else {
				//メッセージボックスを消す
				if (Input.GetMouseButtonDown(0)) {
					windowArrow.SetActive(false);
					isMessage = false;
					if(isMessBox){
						Animator messageAnimation = messageWindow.GetComponent<Animator>();
						messageAnimation.speed = 1;
					}
				}
			}
		}
	}

	void OnGUI () {
		if (isMessage) {
			int mfontsize;
			mfontsize = (int)((Screen.width-(blank_x*2))/17);
			GUI.skin = messageGuiSkin;
			GUI.skin.box.fontSize = mfontsize;
			GUI.skin.box.padding.left = 0;
			GUI.skin.box.padding.right = 0;
			// Underscores become line breaks and carets are removed after cutting, so each caret
			// still takes one character's time.
			string printText = messageText.Substring(0, messagePos);
			printText = printText.Replace("_", "\n");
			printText = printText.Replace("^", string.Empty);
			GUI.Box(new Rect( (Screen.width/2)-(mfontsize*7),(int)(Screen.height * 0.765),(int)(GUI.skin.box.fontSize * 14.5f), (int)(Screen.height * 0.15)), printText);
		}
		if(isDialog) {
			GUI.skin = messageGuiSkin;
			GUIStyle dialogStyle = GUI.skin.FindStyle("dialog");
			dialogStyle.fontSize = Screen.width/16;
			string printText = messageText;
			printText = printText.Replace("_", "\n");
			GUI.Box(new Rect((Screen.width * 0.13f),(Screen.height * 0.32f),(Screen.width * 0.74f),(Screen.height*360f/1280f)), printText, dialogStyle);
		}
	}

	public void messageRun(string chara, string text, string type, string talking)
	{
		// Types other than text and talk are ignored, and boxed messages always use black text.
		if(type == "text" || type == "talk"){
			messageText = text;
			isMessage = true;
			curTime = (int)(Time.realtimeSinceStartup * 1000 + 300);
			saTime = 0;
			messagePos = 0;
			messageGuiSkin.box.normal.textColor = Color.black;
			isMessBox = true;
			isFudoTalk = false;
			isYanagidaTalk = false;
			if(type == "talk") {
				talkWindow.SetActive(true);
				textWindow.SetActive(false);
				messageWindow = talkWindow;
				if(chara == "FUDO"){
					// FUDO's talk window is turned 180 degrees about Y. Talking flags are set
					// unless talking is "0" or null.
					talkWindow.transform.eulerAngles = new Vector2(0.0f, 180.0f);
					if(talking != "0" && talking != null){
						isFudoTalk = true;
					}
				}
				else{
					talkWindow.transform.eulerAngles = new Vector2(0.0f, 0.0f);
					if(talking != "0" && talking != null){
						isYanagidaTalk = true;
					}
				}
			}
			if(type == "text") {
				textWindow.SetActive(true);
				talkWindow.SetActive(false);
				messageWindow = textWindow;
			}
		}
	}

	public void nBoxMessageText (string text, string color)
	{
		messageText = text;
		isMessage = true;
		curTime = (int)(Time.realtimeSinceStartup * 1000 + 300);
		saTime = 0;
		messagePos = 0;
		isMessBox = false;
		isFudoTalk = false;
		isYanagidaTalk = false;

		// An unknown colour keeps the fontColor that was last set.
		switch(color){
		case "white":
			fontColor = Color.white;
			break;
		case "blue":
			fontColor = Color.blue;
			break;
		case "red":
			fontColor = Color.red;
			break;
		case "yellow":
			fontColor = Color.yellow;
			break;
		case "green":
			fontColor = Color.green;
			break;
		}
		messageGuiSkin.box.normal.textColor = fontColor;
	}

	public void messageOff() {
		talkWindow.SetActive(false);
		textWindow.SetActive(false);
	}

	/// <summary>
	/// Returns true once the message has been dismissed.
	/// </summary>
	public bool messageEndCheck() {
		if(isMessage){
			return false;
		}
		else{
			return true;
		}
	}

	public void dialogRun(string text){
		messageText = text;
		isDialog = true;
		dialogWindow.SetActive(true);
	}

	public void dialogOff() {
		if(isDialog) {
			// Closing also clears the item icon sprite set through setDialogItem.
			GameObject.Find("getItemIcon").GetComponent<SpriteRenderer>().sprite = null;
			isDialog = false;
			dialogWindow.SetActive(false);
		}
	}

	public void setDialogItem(string item){
		getItem get = GameObject.Find("getItemIcon").GetComponent<getItem>();
		get.enabled = true;
		get.setItemGet(item);
	}

	public bool dialogEndCheck() {
		if (isDialog) {
			return false;
		}
		else{
			return true;
		}
	}

	/// <summary>
	/// Called every frame while text is revealing; a character is updated only when its object
	/// exists in the scene.
	/// </summary>
	private void checkTalkBegin(){
		GameObject fudo = GameObject.Find ("FUDO");
		if(fudo != null) {
			charaM.setFudoTalking(isFudoTalk);
		}
		GameObject yanagida = GameObject.Find ("YANAGIDA");
		if(yanagida != null) {
			charaM.setYanagidaTalking(isYanagidaTalk);
		}
	}

	private void checkTalkEnd(){
		GameObject fudo = GameObject.Find ("FUDO");
		if(fudo != null) {
			charaM.setFudoTalking(false);
		}
		GameObject yanagida = GameObject.Find ("YANAGIDA");
		if(yanagida != null) {
			charaM.setYanagidaTalking(false);
		}
	}
}
