/*
 * Runs a line-based event script that drives the rest of the game. eventSetting and setObjEvent
 * find a "[code]" header in one of two text assets, copy the non-empty lines after it into the
 * evAction queue up to the first line starting with "End", and set isEvent. Update then runs one
 * queued command per frame. It pauses while a message, dialog, choice, timed wait or click flag is
 * set, and clears each flag when the matching manager reports it is done. The object survives
 * scene loads and keeps a dictionary of map event flags. It copies those flags, the score and the
 * scenario part to and from the init component for saving.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Every script command ends up in one of this class's private set* helpers, which forward to the
/// managers looked up in Start, so those lookups must succeed before any event is loaded.
/// </summary>
public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Lines are "[code]" headers, each followed by comma-separated command lines ending with a
	/// line that starts with "End"; read by eventSetting.
	/// </summary>
	public TextAsset Event_dbase;	//イベントダイレクトリ
	/// <summary>
	/// Same layout as Event_dbase, read by setObjEvent and the IfFlagMO command.
	/// </summary>
	public TextAsset Mobj_dbase;	//背景オブジェクトイベント

	/// <summary>
	/// Loading a new event overwrites from slot 0 and leaves older lines after its End in place;
	/// they are not reached because the End command clears isEvent.
	/// </summary>
	private string[] evAction = new string[350];	//イベントキュー格納配列
	/// <summary>
	/// Next slot to run. It is reset to 0 when an event loads, advanced by Update before each
	/// command runs, and advanced again by setLineSelect as it consumes choice lines.
	/// </summary>
	private int evIndex;	//イベントキューインデックス
	private CharaManager charaManager;	//キャラマネージャ
	private MessageManager messageManager;	//メッセージマネージャ
	private ItemManager itemManager;	//アイテムマネージャ
	private LineManager lineManager;	//選択肢マネージャ
	private BackControl backControl;	//背景コントロール
	private EffectManager effectManager;	//エフェクトマネージャ
	public GameObject cover;	//イベントカバー
	public string desSubRoom = string.Empty;	//サブルーム移動場所名
	private string goSceneName = string.Empty;	//シーン遷移名
	/// <summary>
	/// Filled by setLineSelect; the number lineManager reports after a choice indexes this array to
	/// pick the next event.
	/// </summary>
	private string[] selEventCode = new string[3];	//選択肢イベントコード
	private GameObject itmeMenu;	//アイテムメニュー呼び出し用
	/// <summary>
	/// Raised or lowered by getFavorabilityRating, copied from init in setDataLoad and back in
	/// setDataSave.
	/// </summary>
	private int FavorabilityRating;	//好感度評価点
	public GUISkin mySkin;

	/// <summary>
	/// While false, Update does nothing. While true, setBackScrollActive keeps the background from
	/// scrolling.
	/// </summary>
	public bool isEvent;	//イベント中チェックフラグ
	private bool isMessage;	//テキスト表示中チェックフラグ
	private bool isDialog;	//ダイアログ表示中チェクフラグ
	private bool isLSelect;	//選択肢表示チェックフラグ
	private bool isWait;	//ウェイトチェックフラグ
	private bool isKey;	//キーウェイトチェックフラグ
	public bool isSubRoom;	//サブルームチェックフラグ
	public bool isHint;	//ヒントモードチェックフラグ
	public bool isItems;	//アイテムメニューチェックフラグ

	/// <summary>
	/// Seconds left on a Wait command, counted down by Update.
	/// </summary>
	private float waitTime;	//ウェイトタイム
	/// <summary>
	/// Changed by the ChangePart command and stored in init as GameSinarioType.
	/// </summary>
	public string sinarioPart = "A";	//シナリオパート

	//マップ関係のイベントフラグディクショナリ
	private Dictionary<string, bool> mapEventFlags = new Dictionary<string, bool>();

	/// <summary>
	/// Registers every known flag as false before any load. setDataLoad only overwrites keys
	/// already present, so a flag missing here is never restored from save data.
	/// </summary>
	private void Awake() {
		this.mapEventFlags.Add ("01_mirrorATch", false);
		this.mapEventFlags.Add ("01_mirrorBTch", false);
		this.mapEventFlags.Add ("01_roadTch", false);
		this.mapEventFlags.Add ("01_fenceATch", false);
		this.mapEventFlags.Add ("01_matchGet", false);
		this.mapEventFlags.Add ("01_photoDGet", false);
		this.mapEventFlags.Add ("02_garageTch", false);
		this.mapEventFlags.Add ("02_window1Tch", false);
		this.mapEventFlags.Add ("02_doorTch", false);
		this.mapEventFlags.Add ("02_uragutiTch", false);
		this.mapEventFlags.Add ("03_firstAtc", false);
		this.mapEventFlags.Add ("03_eaconTch", false);
		this.mapEventFlags.Add ("03_puddle", false);
		this.mapEventFlags.Add ("03_shoesTch", false);
		this.mapEventFlags.Add ("03_koushiTch", false);
		this.mapEventFlags.Add ("03_buttonTch", false);
		this.mapEventFlags.Add ("03_buttonClr", false);
		this.mapEventFlags.Add ("03_key1Get", false);
		this.mapEventFlags.Add ("03_photoCGet", false);
		this.mapEventFlags.Add ("03_scissorsGet", false);
		this.mapEventFlags.Add ("04_floorTch", false);
		this.mapEventFlags.Add ("04_plantTch", false);
		this.mapEventFlags.Add ("04_bowlTch", false);
		this.mapEventFlags.Add ("04_matchBGet", false);
		this.mapEventFlags.Add ("04_holeWatch", false);
		this.mapEventFlags.Add ("04_key2Get", false);
		this.mapEventFlags.Add ("05_floorBreak", false);
		this.mapEventFlags.Add ("05_cableTch", false);
		this.mapEventFlags.Add ("05_penchiGet", false);
		this.mapEventFlags.Add ("05_cutting", false);
		this.mapEventFlags.Add ("06_danbo0Tch", false);
		this.mapEventFlags.Add ("06_danbo1Tch", false);
		this.mapEventFlags.Add ("06_danbo1Del", false);
		this.mapEventFlags.Add ("06_danbo2Tch", false);
		this.mapEventFlags.Add ("06_danbo2Del", false);
		this.mapEventFlags.Add ("06_syasinDel", false);
		this.mapEventFlags.Add ("06_exitOpen", false);
		this.mapEventFlags.Add ("06_roomTch", false);
		this.mapEventFlags.Add ("07_panel0Open", false);
		this.mapEventFlags.Add ("07_panel1Open", false);
		this.mapEventFlags.Add ("07_panel2Open", false);
		this.mapEventFlags.Add ("07_panel3Open", false);
		this.mapEventFlags.Add ("07_machiadd", false);
		this.mapEventFlags.Add ("07_panel0Fin", false);
		this.mapEventFlags.Add ("07_panel1Fin", false);
		this.mapEventFlags.Add ("07_panel2Fin", false);
		this.mapEventFlags.Add ("07_panel3Fin", false);
		this.mapEventFlags.Add ("07_lastdoorTch", false);
		this.mapEventFlags.Add ("photoA1", false);
		this.mapEventFlags.Add ("photoA2", false);
		this.mapEventFlags.Add ("photoA3", false);
		this.mapEventFlags.Add ("photoA4", false);
		this.mapEventFlags.Add ("photoB1", false);
		this.mapEventFlags.Add ("photoB2", false);
		this.mapEventFlags.Add ("photoB3", false);
		this.mapEventFlags.Add ("photoB4", false);
		this.mapEventFlags.Add ("mapSelect", false);
		this.mapEventFlags.Add ("room01_go", false);
		this.mapEventFlags.Add ("room02_go", false);
		this.mapEventFlags.Add ("room03_go", false);
		this.mapEventFlags.Add ("tutoFlag", false);

		// Keeps this object, and the flag values it holds, alive across Application.LoadLevel
		// calls.
		DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	void Start ()
	{

		isEvent = false;
		isMessage = false;
		isDialog = false;
		isWait = false;
		isKey = false;
		isSubRoom = false;

		waitTime = 0f;

		// Each manager must exist in the scene under exactly this object name when Start runs, or
		// the GetComponent call on the null result fails.
		charaManager = GameObject.Find ("CharaManager").GetComponent<CharaManager> ();
		messageManager = GameObject.Find ("MessageManager").GetComponent<MessageManager> ();
		lineManager = GameObject.Find ("LineManager").GetComponent<LineManager> ();
		itemManager = GameObject.Find ("ItemManager").GetComponent<ItemManager>();
		effectManager = GameObject.Find ("EffectManager").GetComponent<EffectManager> ();
		backControl = GameObject.Find ("BackControl").GetComponent<BackControl> ();
		// The cover child starts hidden and is shown only while an event or hint mode is active.
		cover = this.gameObject.transform.FindChild ("EventCover").gameObject;
		// This is the ItemManager object itself; setItemMenu drives its Animator.
		itmeMenu = GameObject.Find ("ItemManager").gameObject;

		cover.SetActive (false);

	}
	
	void Update ()
	{

		if (isEvent) {
			// Any pending flag blocks the next script line. Several flags can clear in the same
			// frame, but the next line runs no earlier than the following frame.
			if (isMessage || isWait || isDialog || isLSelect || isKey) {
				if (isMessage && messageManager.messageEndCheck ()) {
					isMessage = false;
				}

				if (isDialog && messageManager.dialogEndCheck ()) {
					isDialog = false;
				}

				// Loading the chosen event refills the queue and resets evIndex to 0, so the rest
				// of the current event is dropped in favour of that choice's event.
				if (isLSelect && lineManager.selectEndCheck ()) {
					int index = lineManager.selectEndNumber ();
					isLSelect = false;

					eventSetting (selEventCode [index]);
				}

				if (isWait) {
					// Example: "Wait,1.5" sets 1.5 s; at 60 fps the flag clears after about 90
					// frames, once the value drops below zero.
					waitTime -= Time.deltaTime;

					if (waitTime < 0) {
						isWait = false;
					}
				}

				if (isKey) {

					// Only a left mouse press clears the click wait.
					if (Input.GetMouseButtonDown (0)) {
						isKey = false;
					}
				}

			} else {
				// Runs one script line per frame, and only while no message, dialog,
				// choice, wait or click is pending. Each line is comma-split, with the command in
				// field 0 and its arguments after it.
				char[] delimiter = { ',' };

				// An empty or null slot is not run and evIndex stays put, so the queue does not
				// move past it.
				if (evAction [evIndex] != string.Empty && evAction [evIndex] != null ) {
	
					string[] expAction = evAction [evIndex].Split (delimiter);

					// Advancing before the dispatch lets commands that load another event reset
					// evIndex to 0 cleanly, and lets LINE_select read its choice lines starting at
					// the slot right after its own.
					evIndex++;
		
					string command = expAction [0];

					switch (command)
					{
						// Writes the end-of-game save, then tears down the managers and this
						// object and returns to the title scene.
						case "GameClear": 
							setGameClear(); 
							setTitle();
							break;

						case "GameOver": 
							setGameOver(); 
							setTitle();
							break;

						case "Effect": 
							// Numeric arguments go through int.Parse or float.Parse, which throw
							// on text that is not a number.
							setEffect(int.Parse(expAction[1])); 
							break; 

						// Loads a whole scene; this object and its queue carry over because of
						// DontDestroyOnLoad.
						case "Scene":
							setScene (expAction [1]);
							break;
						
						case "subroom_on":
							setSubRoomOn (expAction [1]);
							break;

						case "subroom_off":
							setSubRoomOff (expAction [1]);
							break;
						
						// Replaces the remaining queue with another event from Event_dbase.
						case "EventGo":
							eventSetting(expAction[1]);
							break;
						
						case "BackGround":
							setBackground(int.Parse(expAction[1]), int.Parse(expAction[2]));
							break;
						
						case "BackGroundMove":
							setBackgroundMove(expAction[1]);
							break;
						
						case "SE":
							SoundManager.Instance.PlaySE (int.Parse(expAction[1]));
							break;
						
						case "BGM_on":
							SoundManager.Instance.PlayBGM (int.Parse(expAction[1]));
							break;

						case "BGM_FeadIn":
							SoundManager.Instance.feadInBGM();
							break;

						case "BGM_FeadOut":
							SoundManager.Instance.feadOutBGM();
							break;
						
						case "BGM_off":
							SoundManager.Instance.StopBGM();
							break;
						
						case "Chara_on":
							charaSet(expAction[1], expAction[2], expAction[3]);
							break;
						
						case "Chara_off":
							charaOff(expAction[1], expAction[2]);
							break;
						
						case "Text_on":
							messageRun(string.Empty, expAction[1], "text", string.Empty);
							break;

						// Fields are text, character, then talking. Example: "Talk_on,Hi,A,x"
						// calls messageRun("A", "Hi", "talk", "x").
						case "Talk_on":
							messageRun(expAction[2], expAction[1], "talk", expAction[3]);
							break;
						
						case "Text_off":
							messageOff();
							break;
						
						case "Talk_off":
							messageOff();
							break;
						
						case "Dialog_on":
							dialogRun(expAction[1], expAction[2]);
							break;
						
						// Accepted but does nothing; the dialog flag is cleared only when
						// dialogEndCheck reports the dialog has ended.
						case "Dialog_off":
							break;

						case "nText":
							nBoxMessge(expAction[1], expAction[2]);
							break;

						// Unregistered flag names are added to the dictionary rather than
						// rejected.
						case "MapFlag_on":
							setMapEventFlag(expAction[1], true);
							break;

						case "MapFlag_off":
							setMapEventFlag(expAction[1], false);
							break;
						
						case "ItemGet":
							setItemGet(expAction[1]);
							break;

						case "ItemDrop":
							setItemDrop(expAction[1], false);
							break;

						case "ItemDrop2":
							setItemDrop(expAction[1], true);
							break;

						case "LINE_on":
							setLine(true);
							break;

						case "LINE_off":
							setLine(false);
							break;

						case "LINE_limit":
							setLineLimit();
							break;

						case "LINE_number":
							setLineNumber(int.Parse(expAction[1]));
							break;

						case "LINE_reset":
							setLineReset();
							break;

						// "LINE_select,N" takes the N lines that follow as choices, so they are
						// never run as commands.
						case "LINE_select":
							setLineSelect(int.Parse(expAction[1]));
							break;

						case "LINE_subAdd":
							setLineSubAdd();
							break;

						// The argument is the normalized start time passed to Animator.Play; 0
						// starts the animation from its beginning.
						case "ItemMenu_up":
							setItemMenu("up", float.Parse(expAction[1]));
							break;

						case "ItemMenu_down":
							setItemMenu("down", 0f);
							break;

						case "ItemMenu_stay":
							setItemMenu("stay", 0f);
							break;

						case "namePreto_on":
							namePreto(expAction[1], true);
							break;

						case "namePreto_off":
							namePreto(expAction[1], false);
							break;
							
						case "Begin":
							setItemUseRelease();
							break;
						
						// isEvent is cleared before setBackScrollActive runs, so scrolling returns
						// unless a sub-room, hint mode or item menu still blocks it.
						case "End":
							setCover (false);
							isEvent = false;
							setBackScrollActive ();
							setMapSelectControl();
							setSubCloseBtn(isSubRoom);
							break;
						
						case "EventEnd":
							setEventEnd();
							break;
						
						case "Wait":
							setWait(float.Parse(expAction[1]));
							break;
						
						case "Key":
							setKeyWait();
							break;
						
						case "ChangePart":
							setSinarioPart(expAction[1]);
							break;
						
						// Adds a scene without unloading the current one. The background and
						// sprite commands look up EventScene by name and do nothing when it is
						// absent.
						case "EventStart":
							Application.LoadLevelAdditive("scene");
							break;
						
						case "EventSpriteMain":
							setEventSprite(int.Parse (expAction[1]), expAction[2]);
							break;

						case "EventSpriteSub":
							setSubSprite(int.Parse (expAction[1]));
							break;

						case "AutoSave":
							autoSaves(expAction[1]);
							break;

						// Picks one of two events from Event_dbase by a map flag; IfFlagMO below
						// does the same with Mobj_dbase.
						case "IfFlagEV":
							IfFlagEV(expAction[1], expAction[2], expAction[3]);
							break;

						case "IfFlagMO":
							IfFlagMO(expAction[1], expAction[2], expAction[3]);
							break;

						// Unknown command names are skipped without any message.
						default:
							break;
					}
		
					if (evIndex > evAction.Length) {
						setCover (false);
						Debug.Log("cover off");
						isEvent = false;
						setBackScrollActive ();
						setMapSelectControl ();
						setSubCloseBtn (isSubRoom);
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads one event's lines into the queue. The search starts at index 1, so a header on the
	/// first line is never matched. When no header matches, copyIndex stays 0 and copying starts
	/// from the top of the file. A header must equal "[code]" exactly. Example: lines "[ev1]",
	/// "Text_on,Hi", "End" give evAction[0] = "Text_on,Hi" and evAction[1] = "End", with evIndex
	/// set to 0.
	/// </summary>
	public void eventSetting(string eventCode) {
		//イベントダイレクトリをロード
		char[] delimiter = { '\n' };
		string[] directry = Event_dbase.text.Split (delimiter);

		int copyIndex = 0;
		int cnt = 0;

		
		for (int i = 1;i<directry.Length;i++) {

			if (directry[i] == "[" + eventCode + "]") {
				copyIndex = i + 1;
				break;
			}

		}

		for (int j = copyIndex;j<directry.Length;j++) {
			if (directry[j] != string.Empty) {
				evAction[cnt] = directry[j];
				cnt++;
		
				if (directry [j].Substring (0, 3) == "End") {
					// The event starts only once an End line has been copied, and isEvent is set
					// before the scroll and map-select updates that read it.
					isEvent = true;
					setCover (true);
					setMapSelectControl();
					setBackScrollActive ();
					setSubCloseBtn (false);
					evIndex = 0;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same loading logic as eventSetting, but over Mobj_dbase. casecode counts the lines checked
	/// before the match and is only logged.
	/// </summary>
	public void setObjEvent(string eventCode) {
		Debug.Log (eventCode);
		char[] delimiter = { '\n' };
		string[] directry = Mobj_dbase.text.Split (delimiter);

		
		int copyIndex = 0;
		int cnt = 0;

		int casecode = 0;

		for (int i = 1;i<directry.Length;i++) {
			
			if (directry[i] == "[" + eventCode + "]") {
				copyIndex = i + 1;
				break;
			}

			casecode ++;
		}

		Debug.Log (casecode);

		for (int j = copyIndex;j<directry.Length;j++) {
			if (directry[j] != string.Empty) {
				evAction[cnt] = directry[j];
				cnt++;
				
				if (directry [j].Substring (0, 3) == "End") {
					isEvent = true;
					setCover (true);
					setMapSelectControl();
					setBackScrollActive ();
					setSubCloseBtn (false);
					evIndex = 0;
					break;
				}
			}
		}
	}

	private void setScene(string roomName) {
		goSceneName = roomName;
		Application.LoadLevel (goSceneName);
	}
	
	/// <summary>
	/// desSubRoom is recorded even when no "sub" object exists. In that case isSubRoom and
	/// scrolling stay unchanged.
	/// </summary>
	public void setSubRoomOn(string subRoomName) {

		desSubRoom = subRoomName;

		// An unknown room name still sets isSubRoom to true when "sub" exists.
		if (GameObject.Find ("sub") != null) {
			switch (subRoomName) {
			case "subA":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubA_in ();
				break;
			case "subB":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubB_in ();
				break;
			case "subC":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubC_in ();
				break;
			case "subD":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubD_in ();
				break;
			case "subE":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubE_in ();
				break;
			case "subF":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubF_in ();
				break;
			default:
				break;
			}

			isSubRoom = true;
			setBackScrollActive ();
			setMapSelectControl();
		}
	}

	/// <summary>
	/// Starts the exit animation for the named room, then finishes one second later in
	/// setSubRoomOUT. Only subB leaves the close button untouched.
	/// </summary>
	public void setSubRoomOff(string delSubRoomName) {

		if (GameObject.Find ("sub") != null) {
			switch (delSubRoomName) {
			case "subA":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubA_out ();
				setSubCloseBtn (false);
				break;

			case "subB":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubB_out ();
				break;

			case "subC":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubC_out ();
				setSubCloseBtn (false);
				break;
			
			case "subD":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubD_out ();
				setSubCloseBtn (false);
				break;

			case "subE":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubE_out ();
				setSubCloseBtn (false);
				break;

			case "subF":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubF_out ();
				setSubCloseBtn (false);
				break;

			default:
				break;
			}
			// The delayed call acts on desSubRoom, not on the name passed here.
			Invoke ("setSubRoomOUT", 1f);
		}
	}

	/// <summary>
	/// For subB, control returns to subA: isSubRoom stays true and desSubRoom becomes "subA". Every
	/// other listed room clears both, which lets scrolling resume. Map selection is refreshed
	/// whether or not "sub" exists.
	/// </summary>
	private void setSubRoomOUT() {
		if (GameObject.Find ("sub") != null) {
			switch (desSubRoom) {
			case "subA":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubA_end ();
				isSubRoom = false;
				desSubRoom = string.Empty;
				setBackScrollActive ();
				break;
			
			case "subB":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubB_end ();
				desSubRoom = "subA";
				setBackScrollActive();
				break;

			case "subC":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubC_end ();
				isSubRoom = false;
				desSubRoom = string.Empty;
				setBackScrollActive ();
				break;

			case "subD":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubD_end ();
				isSubRoom = false;
				desSubRoom = string.Empty;
				setBackScrollActive ();
				break;

			case "subE":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubE_end ();
				isSubRoom = false;
				desSubRoom = string.Empty;
				setBackScrollActive ();
				break;
			case "subF":
				GameObject.Find ("sub").GetComponent<setSubControl> ().setSubF_end ();
				isSubRoom = false;
				desSubRoom = string.Empty;
				setBackScrollActive ();
				break;

			default:
				break;
			}
		}

		setMapSelectControl();
	}

	/// <summary>
	/// Does nothing when no "sub" object is in the scene.
	/// </summary>
	public void setSubCloseBtn(bool isTrue) {
		if (GameObject.Find ("sub") != null) {
			GameObject.Find ("sub").GetComponent<setSubControl> ().setCloseBtn (isTrue);
		}
	}
	
	/// <summary>
	/// The same value goes both to the line display and to its event mode.
	/// </summary>
	private void setLine(bool isTrue) {
		lineManager.setLine(isTrue, true);
		lineManager.setEvent (isTrue);
	}
	
	private void setLineLimit() {
		lineManager.setLineLimit();
	}
	
	private void setLineNumber(int num) {
		lineManager.setLineNumber(num);
	}
	
	private void setLineReset() {
		lineManager.setLineReset();
	}
	
	/// <summary>
	/// Each choice line has the form "x,label,length,code", and field 0 is ignored. selectCnt must
	/// be 3, because the call reads indexes 0 to 2 and selEventCode holds three codes. Example:
	/// "LINE_select,3" followed by three such lines leaves evIndex on the line after the third
	/// choice.
	/// </summary>
	private void setLineSelect(int selectCnt) {
		
		char[] delimiter = { ',' };
		string[] select = new string[selectCnt];
		int[] length = new int[selectCnt];
		

		
		for (int i = 0;i<selectCnt;i++) {
		
			string data = evAction[evIndex];
			string[] expData = data.Split(delimiter);
			
			select[i] = expData[1];
			length[i] = int.Parse(expData[2]);
			selEventCode[i] = expData[3];
			
			evIndex++;
		}
		
		
		
		lineManager.setLineSelect(select[0],length[0],select[1],length[1],select[2],length[2]);
		// Update then waits for selectEndCheck before loading the chosen event.
		isLSelect = true;
	}
	
	private void setLineSubAdd() {
		lineManager.setSubEvent();
	}

	/// <summary>
	/// Setting isMessage makes Update stop running lines until messageEndCheck returns true.
	/// </summary>
	private void messageRun(string chara, string text, string type, string talking) {
		messageManager.messageRun (chara, text, type, talking);
		isMessage = true;
	}
	
	private void messageOff() {
		messageManager.messageOff ();
	}
	
	/// <summary>
	/// The item argument is optional; an empty or null value shows the dialog without an item.
	/// </summary>
	private void dialogRun(string text, string item) {
		messageManager.dialogRun (text);
		isDialog = true;

		if (item != string.Empty && item != null) {
			messageManager.setDialogItem(item);
		}

	}
	
	private void dialogOff() {
		messageManager.dialogOff ();
	}

	/// <summary>
	/// Also pauses the queue through isMessage, like the regular message box.
	/// </summary>
	private void nBoxMessge(string text, string color) {
		messageManager.nBoxMessageText (text, color);
		isMessage = true;
	}
	
	private void charaSet(string chara, string face, string fade) {
		charaManager.charaSet(chara, face, fade);
	}
	
	private void charaOff(string chara, string fade) {
		charaManager.charaOff (chara, fade);
	}

	/// <summary>
	/// Update counts waitTime down and clears isWait once it drops below zero.
	/// </summary>
	private void setWait(float second) {
		waitTime = second;
		isWait = true;
	}

	private void setKeyWait() {
		isKey = true;
	}

	/// <summary>
	/// Blocks input under the cover. The four arrow children are found by exact name, and their
	/// renderers and 2D colliders are switched to the opposite of the cover. The arrows are
	/// optional and skipped when the "arrows" object is absent.
	/// </summary>
	public void setCover(bool isTrue) {
		cover.SetActive (isTrue);

	
		GameObject arrows = GameObject.Find ("arrows");
		if (arrows != null) {
			arrows.transform.FindChild("obj_arrwoTop").renderer.enabled = !isTrue;
			arrows.transform.FindChild("obj_arrowLeft").renderer.enabled = !isTrue;
			arrows.transform.FindChild("obj_arrwoRight").renderer.enabled = !isTrue;
			arrows.transform.FindChild("obj_arrowBottom").renderer.enabled = !isTrue;
			
			arrows.transform.FindChild("obj_arrwoTop").collider2D.enabled = !isTrue;
			arrows.transform.FindChild("obj_arrowLeft").collider2D.enabled = !isTrue;
			arrows.transform.FindChild("obj_arrwoRight").collider2D.enabled = !isTrue;
			arrows.transform.FindChild("obj_arrowBottom").collider2D.enabled = !isTrue;

		}

	}

	/// <summary>
	/// Scrolling is allowed only when all four blocking flags are false, so callers must update
	/// their flag before calling this.
	/// </summary>
	public void setBackScrollActive() {
		if (isSubRoom || isEvent || isHint || isItems) {
			backControl.setScrollActive (false);
		} else {
			backControl.setScrollActive (true);
		}
	}

	/// <summary>
	/// Uses the same four-flag rule as setBackScrollActive, but calls setScroll on the background
	/// instead.
	/// </summary>
	public void setBackScroll() {
		if (isSubRoom || isEvent || isHint || isItems) {
			backControl.setScroll (false);
		} else {
			backControl.setScroll (true);
		}
	}

	private void setMapSelectControl() {
		backControl.setRoomSelectBtn ();
	}

	//イベント参照
	public bool checkMapEventFlag(string code) {
		// Unregistered codes return false instead of throwing.
		bool returnFlag = false;

		if (this.mapEventFlags.TryGetValue (code, out returnFlag)) {
			return this.mapEventFlags [code];
		} else {
			return false;
		}
	}

	/// <summary>
	/// Both branches assign through the indexer, which creates a missing key, so any code becomes a
	/// flag.
	/// </summary>
	private void setMapEventFlag(string code, bool isTrue) {
		bool flag = false;

		if (this.mapEventFlags.TryGetValue (code, out flag)) {
			this.mapEventFlags [code] = isTrue;
		} else {
			this.mapEventFlags [code] = isTrue;
		}
	}

	/// <summary>
	/// True only when the name matches the item currently selected for use in ItemManager.
	/// </summary>
	public bool checkItemUsed(string itemName) {
		if (itemName == itemManager.itemUseName) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Hint mode uses the event cover and blocks scrolling. Inside a sub-room it also hides the
	/// close button's renderer, and setHintModeOff shows it again.
	/// </summary>
	public void setHintModeOn() {
		setCover (true);
		this.isHint = true;
		setBackScrollActive();

		if (this.isSubRoom) {
			GameObject.Find("sub").gameObject.transform.FindChild("subClose").renderer.enabled = false;
		}

	}

	public void setHintModeOff() {
		setCover (false);
		this.isHint = false;
		setBackScrollActive ();

		if (this.isSubRoom) {
			GameObject.Find("sub").gameObject.transform.FindChild("subClose").renderer.enabled = true;
		}
	}

	/// <summary>
	/// Does nothing unless an EventScene object with a "background" child exists.
	/// </summary>
	private void setBackground(int index, int roomC) {
		GameObject evScene = GameObject.Find ("EventScene");

		if (evScene != null) {
			GameObject evBack = evScene.gameObject.transform.FindChild ("background").gameObject;
			setBackGround objCnt = evBack.GetComponent<setBackGround> ();
			objCnt.setbackground (index,roomC);
		}
	}

	private void setBackgroundMove(string type) {
		GameObject evScene = GameObject.Find ("EventScene");

		if (evScene != null) {
			GameObject evBack = evScene.gameObject.transform.FindChild ("background").gameObject;
			setBackGround objCnt = evBack.GetComponent<setBackGround> ();
			objCnt.setBackGroundMove(type);
		}
	}

	private void setEffect(int index) {
		effectManager.setMakeEffect (index);
	}

	/// <summary>
	/// The Animator is re-enabled on every call. "stay" then disables it again, which freezes the
	/// menu in its current pose.
	/// </summary>
	private void setItemMenu(string type, float start) {

		itmeMenu.GetComponent<Animator> ().enabled = true;

		switch (type) {
		case "up":
			itmeMenu.GetComponent<Animator> ().Play ("itemMenuUP", 0, start);
			break;

		case "down":
			itmeMenu.GetComponent<Animator> ().Play ("itemMenuDown", 0, 0f);
			break;

		case "stay":
			itmeMenu.GetComponent<Animator> ().enabled = false;
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// On "off", the object is destroyed 3 s after the off animation starts. A missing object is
	/// left alone.
	/// </summary>
	private void namePreto(string chara, bool isON) {

		if (chara == "FUDO") {
			
			GameObject fudo = GameObject.Find ("nameFUDO");
			
			// Turning on shows the renderer before playing the animation; turning off plays the
			// off animation and leaves the renderer as it is.
			if (isON && fudo != null) {
				fudo.renderer.enabled = true;
				fudo.GetComponent<Animator> ().enabled = true;
				fudo.GetComponent<Animator> ().Play ("fudo_on", 0, 0);
			} else if (fudo != null) {
				fudo.GetComponent<Animator> ().enabled = true;
				fudo.GetComponent<Animator> ().Play ("fudo_off", 0, 0);
				GameObject.Destroy (fudo, 3f);
			}
		}

		if (chara == "YANAGIDA") {
			
			GameObject yanagida = GameObject.Find ("nameYANAGIDA");
			
			if (isON && yanagida != null) {
				yanagida.renderer.enabled = true;
				yanagida.GetComponent<Animator> ().enabled = true;
				yanagida.GetComponent<Animator> ().Play ("yanagida_on", 0, 0);
			} else if (yanagida != null) {
				yanagida.GetComponent<Animator> ().enabled = true;
				yanagida.GetComponent<Animator> ().Play ("yanagida_off", 0, 0);
				GameObject.Destroy (yanagida, 3f);
			}
		}
	}

	/// <summary>
	/// Removes the scene added by EventStart, found by name; does nothing if it is already gone.
	/// </summary>
	private void setEventEnd() {
		GameObject evScene = GameObject.Find ("EventScene");

		if (evScene != null) {
			GameObject.Destroy (evScene);
		}
	}

	private void setItemGet(string item) {
		itemManager.itemGet (item);
	}

	private void setItemDrop(string item, bool isTrue) {
		itemManager.itemDrop (item, isTrue);
	}

	/// <summary>
	/// Clears the selected item, then reloads the item box.
	/// </summary>
	private void setItemUseRelease() {
		itemManager.itemUseRelease ();
		itemManager.itemBoxLoad ();
	}

	/// <summary>
	/// Adds score to the running total; a negative score lowers it.
	/// </summary>
	private void getFavorabilityRating(int score) {
		this.FavorabilityRating += score;
	}

	/// <summary>
	/// Any value is stored. "D" drops four items with false and one with true, renames the line
	/// display and autosaves at "event04". "C" drops one item, gives items back (the scissors only
	/// if flag 03_scissorsGet is set), resets the line display to number 41, calls setLineLimit
	/// eight times and autosaves at "event07".
	/// </summary>
	private void setSinarioPart(string partMode) {
		sinarioPart = partMode;

		if (partMode == "D") {
			this.setItemDrop("item_machibow", false);
			this.setItemDrop("item_photoC", false);
			this.setItemDrop("item_memoO", false);
			this.setItemDrop("item_key1", false);
			this.setItemDrop("item_scissors", true);
			GameObject.Find("LineManager").GetComponent<LineManager>().setName("柳田");
			this.autoSaves("event04");
		}

		if (partMode == "C") {
			this.setItemDrop("item_key2", false);

			this.setItemGet("item_machibow");
			this.setItemGet("item_photoC");
			this.setItemGet("item_memoO");
			if (this.checkMapEventFlag("03_scissorsGet")) {
				this.setItemGet("item_scissors");
			}

			GameObject.Find ("LineManager").GetComponent<LineManager> ().setName ("风动");
			this.setLineReset();
			this.setLineNumber(41);
			this.setLineLimit();
			this.setLineLimit();
			this.setLineLimit();
			this.setLineLimit();
			this.setLineLimit();
			this.setLineLimit();
			this.setLineLimit();
			this.setLineLimit();

			this.autoSaves("event07");
		}
	}

	/// <summary>
	/// Sets the sprite first. "A" to "D" then pick an animation, while "N" or any other value
	/// leaves the sprite without one. Nothing happens without EventScene.
	/// </summary>
	private void setEventSprite(int index, string AnimeType) {
		GameObject evScene = GameObject.Find ("EventScene");
		if (evScene != null) {
			GameObject cgCnt = evScene.gameObject.transform.FindChild ("EventCG").gameObject;
			setEventCG objCnt = cgCnt.GetComponent<setEventCG>();
			objCnt.setEventSprite(index);
			switch (AnimeType) {
				case "A":
					objCnt.AnimationTypeA();
					break;

				case "B":
					objCnt.AnimationTypeB();
					break;

				case "C":
					objCnt.AnimationTypeC();
					break;

				case "D":
					objCnt.AnimationTypeD();
					break;

				case "N":
					break;

				default:
					break;
			}
		}
	}

	/// <summary>
	/// A negative index calls the overload without a number; zero or more passes the index through.
	/// </summary>
	private void setSubSprite(int index) {
		GameObject evScene = GameObject.Find ("EventScene");
		if (evScene != null) {
			GameObject cgCnt = evScene.gameObject.transform.FindChild ("EventCG").gameObject;
			setEventCG objCnt = cgCnt.GetComponent<setEventCG>();
			
			if (index < 0) {
				objCnt.setSubSprite ();
			} else {
				objCnt.setSubSprite2 (index);
			}
		}
	}

	/// <summary>
	/// Writes every dictionary key into saveTag starting at slot 20, leaving slots 0 to 19
	/// untouched. With only the 61 keys registered in Awake, slots 20 to 80 are used, so saveTag
	/// must be at least 81 long.
	/// </summary>
	public void setDatas() {
		//イベントフラグのキーを保存用タグに登録
		int count = 20;

		foreach (string key in this.mapEventFlags.Keys) {
			GameObject.Find("init").GetComponent<init>().saveTag[count] = key;
			count++;
			
		}
	}

	/// <summary>
	/// saveDatas is read in step with saveTag. Tags that are not dictionary keys are ignored, and
	/// keys without a matching tag keep their current value.
	/// </summary>
	public void setDataLoad() {
		init dataCnt = GameObject.Find ("init").GetComponent<init> ();

		bool writeFlag = false;

		this.FavorabilityRating = dataCnt.FavorabilityRating;
		this.sinarioPart = dataCnt.GameSinarioType;

		for (int i=0;i<dataCnt.saveTag.Length;i++) {
			if (this.mapEventFlags.TryGetValue (dataCnt.saveTag [i], out writeFlag)) {
				this.mapEventFlags [dataCnt.saveTag [i]] = dataCnt.saveDatas [i];
			}

		}

	}

	/// <summary>
	/// Each key is searched linearly in saveTag. A key with no matching tag is not saved, so
	/// setDatas must have registered the keys first.
	/// </summary>
	public void setDataSave() {
		init dataCnt = GameObject.Find ("init").GetComponent<init> ();
		//イベントフラグ情報をディクショナリから保存用データに移行

		foreach (string key in this.mapEventFlags.Keys) {
			for (int i=0;i<dataCnt.saveTag.Length;i++) {
				if (key == dataCnt.saveTag[i]) {
					dataCnt.saveDatas[i] = this.mapEventFlags[key];
					break;
				}
			}

		}
		
			dataCnt.FavorabilityRating = this.FavorabilityRating;
			dataCnt.GameSinarioType = this.sinarioPart;
	}

	/// <summary>
	/// Hands the game-clear save to init; the GameClear command then returns to the title.
	/// </summary>
	private void setGameClear() {
		init dataCnt = GameObject.Find ("init").GetComponent<init> ();

		dataCnt.endSave ();
	}

	/// <summary>
	/// Asks init to save at the given point name; setSinarioPart and the AutoSave command use it.
	/// </summary>
	private void autoSaves(string point) {
		init dataCnt = GameObject.Find ("init").GetComponent<init> ();

		dataCnt.saveRun (point);
	}

	/// <summary>
	/// Same pattern as setGameClear, but calls overSave; public, unlike the game-clear variant.
	/// </summary>
	public void setGameOver() {
		init dataCnt = GameObject.Find ("init").GetComponent<init> ();

		dataCnt.overSave ();
	}

	/// <summary>
	/// The managers and this object are destroyed by name. Otherwise this object, kept by
	/// DontDestroyOnLoad, would carry its flags and queue into the title scene. Destroy takes
	/// effect at the end of the frame, after LoadLevel and the BGM call have been issued.
	/// </summary>
	private void setTitle() {

		GameObject.Destroy (GameObject.Find("BackControl"));
		GameObject.Destroy(GameObject.Find("CharaManager"));
		GameObject.Destroy(GameObject.Find("ItemManager"));
		GameObject.Destroy(GameObject.Find("LineManager"));
		GameObject.Destroy(GameObject.Find("MessageManager"));
		Application.LoadLevel ("titlemenu");
		SoundManager.Instance.PlayBGM(0);//BGM起動
		GameObject.Destroy (this.gameObject);

	}

	/// <summary>
	/// Public copy of setTitle, for callers outside the event script.
	/// </summary>
	public void setTitleM() {
		
		GameObject.Destroy (GameObject.Find ("BackControl"));
		GameObject.Destroy (GameObject.Find ("CharaManager"));
		GameObject.Destroy (GameObject.Find ("ItemManager"));
		GameObject.Destroy (GameObject.Find ("LineManager"));
		GameObject.Destroy (GameObject.Find ("MessageManager"));
		Application.LoadLevel ("titlemenu");
		SoundManager.Instance.PlayBGM(0);//BGM起動
		GameObject.Destroy (this.gameObject);
		
	}

	/// <summary>
	/// Flags that were never registered count as false, so they pick noCode.
	/// </summary>
	private void IfFlagEV(string flag, string yesCode, string noCode) {
		Debug.Log (flag);
		bool flagbool = this.checkMapEventFlag (flag);

		if (flagbool) {
			Debug.Log("yes");
			this.eventSetting(yesCode);
		} else {
			Debug.Log("NONONO");
			Debug.Log(noCode);
			this.eventSetting (noCode);
		}
	}

	/// <summary>
	/// Same branching as IfFlagEV, but both codes are looked up in Mobj_dbase through setObjEvent.
	/// </summary>
	private void IfFlagMO(string flag, string yesCode, string noCode) {

		bool flagbool = this.checkMapEventFlag (flag);
		
		if (flagbool) {
			setObjEvent (yesCode);
		} else {
			setObjEvent (noCode);
		}
	}

}
