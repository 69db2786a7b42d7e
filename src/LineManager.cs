/*
 * Runs a scrolling chat-style conversation drawn with immediate-mode GUI. Awake loads a
 * comma-separated script into lineTextDataBase. Each setLineLimit call lays out the line numbered
 * LineDataNextNumber into lineData, records that number in lineAction and follows the line's goto
 * number. OnGUI draws the bubbles in a drag-scrollable view. After setLineSelect, OnGUI also shows
 * a three-option picker whose send button sets the next number and raises the flag that
 * selectEndCheck returns. setDataSave and setDataLoad store and replay the lineAction numbers
 * through the saveTag array of the init object.
 */
using UnityEngine;

public class LineManager : MonoBehaviour
{
	public TextAsset database;

	private GameObject lineBackGround;
	private GameObject nameFUDO;
	private GameObject nameYANAGIDA;

	/// <summary>
	/// Lines whose who equals this name are drawn on the right with the myLine style; all other
	/// lines are drawn on the left with yourLine.
	/// </summary>
	public string cName = string.Empty;

	public GUISkin lineSkin;

	/// <summary>
	/// Set true only by setLineOn, after the open delay; OnGUI draws nothing while it is false.
	/// </summary>
	public bool isLine = false;
	private bool isSelect = false;
	private bool isSelectRun = false;
	private bool isEvent = false;

	/// <summary>
	/// Count of lines laid out in lineData, which is also the index the next setLineLimit call
	/// fills.
	/// </summary>
	private int LineDataLimit = 0;
	private int LineDataNextNumber = 0;

	public int myLineFontSize;
	public int yourLineFontSize;

	/// <summary>
	/// Animated position of the selection highlight and arrows. A selectNy of 0 means nothing has
	/// been picked since setLineSelect.
	/// </summary>
	public float selectNx;
	public float selectNy;
	public int selectFontSize;
	public string[] selectStr = new string[3];
	public int[] selectNextNumber = new int[3];
	public Rect[] selectRect = new Rect[3];
	/// <summary>
	/// selectNumber is the picked option (-1 for none) and selectPoint is the option the highlight
	/// moves from. selectPoint2 becomes 1 once a two-row move passes the middle row.
	/// </summary>
	public int selectPoint = -1;
	public int selectPoint2 = -1;
	public int selectNumber = -1;

	private LineTextDataBase[] lineTextDataBase;
	public LineAction[] lineAction;
	public LineData[] lineData;
	/// <summary>
	/// Bottom edge and speaker of the last laid-out bubble, used to stack the next bubble below it.
	/// </summary>
	private float lastY = 0;
	private string former = string.Empty;
	private int lineScrollRange_H;
	public Vector2 scrollPosition;
	public Vector2 mousePosition;
	/// <summary>
	/// Drag distance not yet applied to the scroll position; it decays on each GUI pass.
	/// </summary>
	public float scrollMoving = 0;
	private float blank_x, blank_y;
	private float mainBox_x, mainBox_y, mainBox_w, mainBox_h;
	
	/// <summary>
	/// One parsed script row. A number of -1 marks an unused slot, and a gotoNumber of -1 means the
	/// row names no next line.
	/// </summary>
	public class LineTextDataBase {
		public int number = -1;
		public string who = string.Empty;
		public string text = string.Empty;
		public int gotoNumber = -1;
		
		public LineTextDataBase(){
		}
		
		public void Init(){
			number = -1;
			who = string.Empty;
			text = string.Empty;
			gotoNumber = -1;
		}
	}
	
	/// <summary>
	/// Layout of one shown bubble. x is the right-aligned position for the player's lines and x2
	/// the left-aligned position for others.
	/// </summary>
	public class LineData {
		public string who;
		public string text;
		public float x;
		public float x2;
		public float y;
		public float w;
		public float h;
		public int lines;
		
		public LineData(){
		}
		
		public void Init(){
			who = string.Empty;
			text = string.Empty;
		}
	}
	
	public class LineAction {
		public int number = -1;
		
		public LineAction(){
		}
		
		public void Init(){
			number = -1;
		}
	}
	
	void Awake()
	{
		// Kept across scene loads, so the parsed script and the conversation survive them.
		DontDestroyOnLoad(gameObject);
		
		// Capacity is fixed at 100 script rows and 100 shown lines.
		lineTextDataBase = new LineTextDataBase[100];
		lineData = new LineData[100];
		
		char[] changeRet = {'\n'}, Split = {','};
		string[] oneLine;
		
		oneLine = database.text.Split(changeRet);
		// Starts at 1 to skip the header row. Rows that are empty or start with '/' are skipped,
		// and j counts only the rows stored.
		for(int i = 1, j = 0; i < oneLine.Length; i++){
			if(oneLine[i] != string.Empty && oneLine[i].Substring(0,1) != "/"){
				lineTextDataBase[j] = new LineTextDataBase();
				
				string[] Code = oneLine[i].Split(Split);
				
				lineTextDataBase[j].number = int.Parse(Code[0]);
				lineTextDataBase[j].who = Code[1];
				lineTextDataBase[j].text = Code[2];
				// An empty fourth column leaves gotoNumber at -1.
				if(Code[3] != string.Empty)lineTextDataBase[j].gotoNumber = int.Parse(Code[3]);
				j++;
			}
		}
		
		lineAction = new LineAction[100];
		
		LineDataLimit = 0;
		LineDataNextNumber = 0;
	}
	
	void Start ()
	{
		float scale;
		
		// Fits a 720x1280 reference column to the screen height and centres it. For a 1440x1920
		// screen, scale is 1.5, the column is 1080 wide and blank_x is 180, giving a font size of
		// 1080/24 = 45.
		scale = Screen.height / 1280.0f;
		blank_x = (Screen.width - 720.0f * scale) / 2.0f;
		blank_y = 0.0f;

		myLineFontSize = (int)((Screen.width - (blank_x * 2)) / 24.0f);
		yourLineFontSize = (int)((Screen.width - (blank_x * 2)) / 24.0f);

		// The name objects must be found before setName, which toggles them.
		nameFUDO = GameObject.Find ("LineNameFUDO");
		nameFUDO.SetActive (false);
		nameYANAGIDA = GameObject.Find ("LineNameYANAGIDA");
		nameYANAGIDA.SetActive (false);

		isLine = false;
		isSelect = false;
		isEvent = false;
		cName = string.Empty;
		setName ("风动");

		//select
		selectFontSize = (int)((Screen.width - (blank_x * 2)) / 26.0f);
		float rcWidth = Screen.width - (blank_x * 2);
		// Three option rows at 42.5%, 48% and 53.5% of screen height, each two font sizes tall.
		selectRect [0] = new Rect (blank_x, Screen.height * 0.425f, rcWidth, selectFontSize * 2);
		selectRect [1] = new Rect (blank_x, Screen.height * 0.480f, rcWidth, selectFontSize * 2);
		selectRect [2] = new Rect (blank_x, Screen.height * 0.535f, rcWidth, selectFontSize * 2);

		selectStr [0] = string.Empty;
		selectStr [1] = string.Empty;
		selectStr [2] = string.Empty;

		lineBackGround = gameObject.transform.FindChild ("LINE").gameObject;
		lineBackGround.SetActive (false);
	}
	
	void OnGUI ()
	{
		if(isLine){
			float box_w = Screen.width -(blank_x * 2);

			mainBox_x = box_w * 0.06f;
			mainBox_y = Screen.height*0.17f;
			mainBox_w = box_w * 0.88f;
			mainBox_h = Screen.height*0.53f;
			
			Rect mainBox = new Rect(mainBox_x + blank_x, mainBox_y, mainBox_w, mainBox_h);
			
			GUI.skin = lineSkin;
				
			GUIStyle myLine = lineSkin.FindStyle("myLine");
			GUIStyle yourLine = lineSkin.FindStyle("yourLine");
			myLine.fontSize = myLineFontSize;
			myLine.padding.top = -7;
			myLine.padding.left = myLine.border.left - 4;
			myLine.padding.right = myLine.border.right + 4;
			yourLine.fontSize = yourLineFontSize;
			yourLine.padding.top = -7;
			yourLine.padding.left = yourLine.border.left - 2;
			yourLine.padding.right = yourLine.border.right + 2;
			
			//line
			scrollPosition = GUI.BeginScrollView(new Rect(mainBox_x + blank_x, mainBox_y + blank_y, Screen.width - (blank_x * 2), mainBox_h - blank_y), 
												 scrollPosition, new Rect(0,0,mainBox_w - (mainBox_x * 2), lineScrollRange_H));
			for(int i = 0; i < LineDataLimit; i++){
				if(lineData[i].who != cName){
					GUI.Box (new Rect(lineData[i].x2,lineData[i].y,lineData[i].w,lineData[i].h), lineData[i].text, yourLine);
				}
				else{
					GUI.Box (new Rect(lineData[i].x,lineData[i].y,lineData[i].w,lineData[i].h), lineData[i].text, myLine);
				}
			}
			GUI.EndScrollView();
			
			// Drag scrolling runs only while no choice or event is blocking input.
			if(!isSelect && !isEvent){
				// A new press resets the built-up motion, so a fresh drag does not continue the
				// old fling.
				if(Input.GetMouseButtonDown(0)){
					mousePosition = Input.mousePosition;
					scrollMoving = 0;
				}

				// RepeatButton returns true on every pass while it is held over the main box. Each
				// such pass adds three times the vertical mouse movement.
				if(GUI.RepeatButton(mainBox, string.Empty)){
					Vector2 nextMousePos = Input.mousePosition;
					scrollMoving += (nextMousePos.y - mousePosition.y) * 3;
					mousePosition = nextMousePos;
				}

				// Eases out by applying 75% per second of what remains. For example, 100 with a
				// deltaTime of 0.02 moves 1.5 and leaves 98.5. Scrolling stops within 1 of zero.
				if(scrollMoving > 1 || scrollMoving < -1){
					float moveY = scrollMoving * 0.75f * Time.deltaTime;
					scrollPosition.y += moveY;
					scrollMoving -= moveY;
				}
			}
		
			if(isSelect){
				GUIStyle cvStyle = GUI.skin.FindStyle("cover");
				GUIStyle rStyle = GUI.skin.FindStyle("selectReply");
				GUIStyle sStyle = GUI.skin.FindStyle("selectSend");
				GUIStyle selectStyle = GUI.skin.FindStyle("selectSelect");
				GUIStyle arrowStyleL = GUI.skin.FindStyle("selectArrowL");
				GUIStyle arrowStyleR = GUI.skin.FindStyle("selectArrowR");

				GUI.Box(new Rect(blank_x, 0, Screen.width - (blank_x * 2), Screen.height), "", cvStyle);
				GUI.Box(new Rect(blank_x,Screen.height*460.0f/1280.0f, Screen.width - (blank_x * 2),Screen.height*360.0f/1280.0f), "", rStyle);
				
				//選択肢ボタン
				GUIStyle sbStyle = GUI.skin.FindStyle("selectBtn");
				sbStyle.fontSize = selectFontSize;

				// The highlight, arrows and send button appear only after an option has been
				// picked.
				if (selectNumber != -1){
					float moveX = 0;
					float moveY = 0;

					// A move between rows 0 and 2 takes 0.8 s vertically. The arrow x first heads
					// for row 1's text position, then switches to the target's position once the
					// highlight comes within one step of row 1.
					if (Mathf.Abs(selectNumber - selectPoint) > 1){
						moveY = ((selectRect [selectNumber].y - selectRect [selectPoint].y) * Time.deltaTime) / 0.8f;
						if(Mathf.Abs(selectNy - selectRect [1].y) < Mathf.Abs(moveY)){
							selectPoint2 = 1;
							selectNx = setArrowX(1);
						}
						if(selectPoint2 != 1){
							moveX = ((setArrowX(1) - setArrowX (selectPoint)) * Time.deltaTime) / 0.4f;
						}
						else{
							moveX = ((setArrowX(selectNumber)- setArrowX (1)) * Time.deltaTime) / 0.4f;
						}
					}
					else{
						// Adjacent moves take 0.4 s: each pass covers deltaTime/0.4 of the row
						// distance.
						moveY = ((selectRect [selectNumber].y - selectRect [selectPoint].y) * Time.deltaTime) / 0.4f;
						moveX = ((setArrowX(selectNumber) - setArrowX (selectPoint)) * Time.deltaTime) / 0.4f;
					}

					selectNy += moveY;								 
					selectNx += moveX;

					// Snaps onto the target when the next step would overshoot. From then on,
					// selectNx follows the target's text position.
					if(Mathf.Abs(selectNy - selectRect [selectNumber].y) < Mathf.Abs(moveY)){
						selectNy = selectRect [selectNumber].y;
						selectPoint = selectNumber;
						selectPoint2 = selectNumber;
					}
					if(selectNumber == selectPoint) selectNx = setArrowX(selectNumber);

					GUI.Box(new Rect(selectRect [selectNumber].x, selectNy, selectRect [selectNumber].width, selectRect [selectNumber].height),string.Empty, selectStyle);

					// The right arrow mirrors the left one about the screen centre.
					GUI.Box(new Rect(selectNx - Screen.width*18f/720f, selectNy + sbStyle.fontSize - Screen.height*35f/1280f/2f, box_w*18f/720f, Screen.height*35f/1280f), "", arrowStyleL);
					GUI.Box(new Rect(Screen.width - selectNx, selectNy + sbStyle.fontSize - Screen.height*35f/1280f/2f, box_w*18f/720f, Screen.height*35f/1280f),string.Empty, arrowStyleR);

					// Sending commits the choice: the chosen option's next number becomes the next
					// script line.
					if(GUI.Button(new Rect(Screen.width*290f/720f, Screen.height*755f/1280f, Screen.width*140f/720f, Screen.height*45f/1280f),  "", sStyle)){
						SoundManager.Instance.PlaySE(2);
						LineDataNextNumber = selectNextNumber[selectNumber];
						isSelectRun = true;
						isSelect = false;
					}
				}
				for (int buttonNo = 0; buttonNo < 3; buttonNo++) {
					if (GUI.Button (selectRect [buttonNo], selectStr [buttonNo], sbStyle))
						setSelectNumber (buttonNo, selectRect [buttonNo].y, setArrowX (buttonNo));
				}

			}
		}
	}
	/// <summary>
	/// Starts a move from the current pick to num; picking the same option again does nothing. On
	/// the first pick since setLineSelect (selectNy is 0), the highlight is placed directly at y
	/// and x with no animation.
	/// </summary>
	private void setSelectNumber(int num, float y, float x){
		if (num != selectNumber) {
			selectPoint2 = selectNumber;
			selectPoint = selectNumber;
			selectNumber = num;
			if (selectNy == 0){
				selectNy = y;
				selectNx = x;
				selectPoint = num;
				selectPoint2 = num;
			}
		}
	}

	/// <summary>
	/// Measures the option text, padded with a space character on each side, in gText at the option
	/// font size. Returns the left x of the measured screen rectangle.
	/// </summary>
	private float setArrowX(int num){
		string checkLength = "　"+selectStr[num]+"　";
		GUIText getObj = GameObject.Find("gText").GetComponent<GUIText>();

		getObj.text = checkLength;
		getObj.fontSize = selectFontSize;
		
		return getObj.GetScreenRect().x;
	}
	/// <summary>
	/// Lays out line i from the script row numbered LineDataNextNumber and moves LineDataNextNumber
	/// on to that row's gotoNumber. The lookup stops at the first empty slot; if no row matches,
	/// only lineAction[i] is set.
	/// </summary>
	private void setLineData(int i){

		// The wrap width is 13 font sizes, for example 390 pixels at size 30.
		int scrollPixMax = myLineFontSize * 13;
		string checkLength = string.Empty;
		GUIText getObj = GameObject.Find("gText").GetComponent<GUIText>();
		getObj.fontSize = myLineFontSize;

		lineAction[i] = new LineAction();
		lineAction[i].number = LineDataNextNumber;
		lineData[i] = new LineData();

		for(int j = 0; j < lineTextDataBase.Length; j++){
			if(lineTextDataBase[j] == null || lineTextDataBase[j].number == -1) break;
			if(lineTextDataBase[j].number == lineAction[i].number){
				lineData[i].who = lineTextDataBase[j].who;
				lineData[i].text = lineTextDataBase[j].text;
				LineDataNextNumber = lineTextDataBase[j].gotoNumber;
				if(lineData[i].text != string.Empty){
					lineData[i].text = lineData[i].text.Replace("_", "\n");

					// Wraps by measuring the text one character at a time in gText. A new line
					// starts before any character that would push the width past the limit.
					for(int count = 0; count < lineData[i].text.Length; count++){
						string checkCharactor = lineData[i].text.Substring(count, 1);

						getObj.text = checkLength + checkCharactor;
						Rect xywh = getObj.GetScreenRect();
						
						if(xywh.width > scrollPixMax){
							checkLength = checkLength + "\n" + checkCharactor;
						}
						else {
							checkLength = checkLength + checkCharactor;
						}
					}
					getObj.text = checkLength;

					float mainBoxW = Screen.width - (blank_x * 2);
					// Each bubble is the measured text plus 65 pixels each way. The player's
					// bubbles end at 85% of the column width; other bubbles start at 5%.
					lineData[i].h = getObj.GetScreenRect().height + 65;
					lineData[i].w = getObj.GetScreenRect().width + 65;
					lineData[i].x = (mainBoxW * 0.85f) - lineData[i].w;
					lineData[i].x2 = mainBoxW * 0.05f;
					// Lines from the same speaker are spaced 0.5% of screen height apart; a change
					// of speaker adds 1.5%.
					if(former == lineData[i].who) lineData[i].y = lastY + (Screen.height*0.005f);
					else lineData[i].y = lastY + (Screen.height*0.015f);
					lastY = lineData[i].y + lineData[i].h;
					former = lineData[i].who;
					// Grows the scroll content to the new bottom and scrolls there, so the newest
					// line is visible.
					lineScrollRange_H = (int)(lineData[i].y + lineData[i].h);
					scrollPosition = new Vector2(0, lineScrollRange_H);
				}
				break;
			}
		}
	}

	public void setEvent(bool TorF){
		isEvent = TorF;
	}
	
	/// <summary>
	/// The isEvent parameter, not the field of the same name, hides and disables the close button.
	/// Opening sets isLine only after 1.1 s; closing clears it at once and deactivates the
	/// background once activeOff has played.
	/// </summary>
	public void setLine(bool isTrue, bool isEvent)
	{
		Animator lineBackGroundAnim = lineBackGround.GetComponent<Animator>();
		if (isTrue) {
			lineBackGround.SetActive(true);
			if(isEvent){
				lineBackGround.transform.FindChild("close").gameObject.renderer.enabled = false;
				lineBackGround.transform.FindChild("close").gameObject.collider2D.enabled = false;
			}
			else {
				lineBackGround.transform.FindChild("close").gameObject.renderer.enabled = true;
				lineBackGround.transform.FindChild("close").gameObject.collider2D.enabled = true;
			}

			lineBackGroundAnim.Play ("activeOn");
			Invoke ("setLineOn", 1.1f);
		}
		else {
			isLine = false;
			lineBackGroundAnim.Play ("activeOff");
			Invoke ("setLineOff", 1.1f);
		}
	}
	
	private void setLineOn(){
		isLine = true;
	}
	
	private void setLineOff(){
		lineBackGround.SetActive(false);
	}

	public void setLineLimit(){
		setLineData(LineDataLimit);
		LineDataLimit++;
	}
	
	public void setLineNumber(int num){
		LineDataNextNumber = num;
	}

	/// <summary>
	/// Hides every line by zeroing the count and restarts the vertical stacking. Old lineData
	/// entries are overwritten as new lines are added.
	/// </summary>
	public void setLineReset(){
		LineDataLimit = 0;
		former = string.Empty;
		lastY = 0;
		lineAction = new LineAction[100];
	}

	/// <summary>
	/// Resetting selectNy here makes the first pick appear without animation.
	/// </summary>
	public void setLineSelect(string selA, int selANN, string selB, int selBNN, string selC, int selCNN){
		selectStr [0] = selA;
		selectStr [1] = selB;
		selectStr [2] = selC;
		selectNextNumber [0] = selANN;
		selectNextNumber [1] = selBNN;
		selectNextNumber [2] = selCNN;
		selectNumber = -1;
		selectNy = 0;
		isSelect = true;
		isSelectRun = false;
	}

	public bool selectEndCheck(){
		return isSelectRun;
	}

	public int selectEndNumber(){
		return selectNumber;
	}

	/// <summary>
	/// Shows nameFUDO when the name differs from the compared literal, and nameYANAGIDA when it
	/// matches.
	/// </summary>
	public void setName(string charaName){
		cName = charaName;
		if (cName != "风动") {
			nameFUDO.SetActive(true);
			nameYANAGIDA.SetActive(false);
		} else {
			nameYANAGIDA.SetActive(true);
			nameFUDO.SetActive(false);
		}
	}

	/// <summary>
	/// Writes the shown line numbers after the first "check" tag found from index 115. Every later
	/// slot is cleared first, so a shorter conversation leaves no old entries behind.
	/// </summary>
	public void setDataSave(){
		init initData = GameObject.Find("init").GetComponent<init>();
		int j = 115;
		initData.cName = cName;
		for(j = 115; j < initData.saveTag.Length; j++){
			if(initData.saveTag[j] == "check"){
				j++;
				break;
			}
		}
		for(int i = j;i<initData.saveTag.Length;i++) {
			initData.saveTag[i] = string.Empty;
			initData.saveDatas[i] = false;
		}
		for(int i = 0; i<lineAction.Length; i++) {
			if(lineAction[i] == null) break;
			initData.saveTag[j] = lineAction[i].number.ToString();
			initData.saveDatas[j] = true;
			j++;
		}
	}
	
	/// <summary>
	/// Reads the numbers after the same tag until an empty one, rebuilding lineAction from index 0
	/// and adding one to LineDataLimit for each. Replaying setLineData for each line then leaves
	/// LineDataNextNumber at the last line's gotoNumber.
	/// </summary>
	public void setDataLoad(){
		init initData = GameObject.Find("init").GetComponent<init>();
		int j = 115, k = 0;
		setName (initData.cName);
		for(j = 115; j < initData.saveTag.Length; j++){
			if(initData.saveTag[j] == "check"){
				j++;
				break;
			}
		}
		for(;j<initData.saveTag.Length;j++,k++) {
			if(initData.saveTag[j] == string.Empty) break;
			lineAction[k] = new LineAction();
			lineAction[k].number = int.Parse(initData.saveTag[j]);
			LineDataLimit++;
		}
		for(int i=0; i<LineDataLimit; i++){
			LineDataNextNumber = lineAction[i].number;
			setLineData (i);	
		}
	}

	/// <summary>
	/// The number of lines appended depends on the next number. From 49 to 69, three are appended.
	/// From 70 to 82, two are appended, plus four more if those two leave the next number at 84.
	/// Outside 49 to 82, nothing is appended.
	/// </summary>
	public void setSubEvent(){
		if(LineDataNextNumber <= 82 && LineDataNextNumber >= 49){
			if(LineDataNextNumber >= 70){
				setLineLimit();
				setLineLimit();
				if(LineDataNextNumber == 84){
					setLineLimit();
					setLineLimit();
					setLineLimit();
					setLineLimit();
				}
			}
			else {
				setLineLimit();
				setLineLimit();
				setLineLimit();
			}
		}
	}

}
