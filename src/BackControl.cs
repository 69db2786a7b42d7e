/*
 * Runs the persistent back-screen controls: the left and right scroll buttons, a cover object, the
 * room-select button, and an immediate-mode GUI room picker. setRoomSelect fills up to three
 * labels and opens the picker. OnGUI then draws a button for each non-empty label. Once
 * setSelectNumber records a choice, OnGUI slides a highlight bar and a pair of arrows from the
 * previous row to the new one. selectPoint only catches up to selectNumber when the slide ends,
 * and the OK button waits for that. setRoomSelectCannel hides the picker and turns both scroll
 * buttons back on.
 */
using UnityEngine;

public class BackControl : MonoBehaviour {

	private GameObject cover;

	private GameObject scrollLeft;
	private GameObject scrollRight;

	private GameObject roomSelectBtn;

	public string roomsName;

	private GameObject selectOK;

	private GameObject roomSelectBox;
	/// <summary>
	/// Gates all picker drawing in OnGUI and is returned by reRoomSelect.
	/// </summary>
	private bool isRoomSelect;
	/// <summary>
	/// Animated x of the left arrow and y of the highlight bar; setRoomSelect zeroes them, and a
	/// zero y tells setSelectNumber that nothing has been placed yet.
	/// </summary>
	public float selectNx;
	public float selectNy;
	public int selectFontSize;
	public GUISkin selectSkin;
	public string[] selectStr = new string[3];
	public Rect[] selectRect = new Rect[3];
	/// <summary>
	/// selectPoint is the row the highlight currently rests on, selectNumber the chosen row, and
	/// selectPoint2 the waypoint for a two-row slide; -1 means none.
	/// </summary>
	public int selectPoint = -1;
	public int selectPoint2 = -1;
	public int selectNumber = -1;

	private void Awake () {
		this.isRoomSelect = false;
		// Keeps this object across scene loads, so Awake and Start run only once and the
		// references found in Start are kept.
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	private void Start () {

		this.cover = GameObject.Find ("EventCover");

		this.scrollLeft = GameObject.Find ("scrollLeftBtn");
		this.scrollRight = GameObject.Find ("scrollRightBtn");

		this.roomSelectBtn = GameObject.Find ("selectRoomBtn");

		this.selectOK = GameObject.Find ("selectOK");
		// GameObject.Find skips inactive objects, so these must be found before they are hidden
		// here.
		this.selectOK.SetActive(false);

		this.roomSelectBox = GameObject.Find ("roomSelect");
		this.roomSelectBox.SetActive(false);
		// For example, a 720-pixel-wide screen gives a font size of 40.
		this.selectFontSize = Screen.width / 18;

		// Row 2 sits between rows 0 and 1 (43%, 46.5% and 50% of the height), and each row is two
		// font sizes tall.
		this.selectRect [0] = new Rect (0.0f, Screen.height * 0.43f, Screen.width, this.selectFontSize * 2);
		this.selectRect [1] = new Rect (0.0f, Screen.height * 0.5f, Screen.width, this.selectFontSize * 2);
		this.selectRect [2] = new Rect (0.0f, Screen.height * 0.465f, Screen.width, this.selectFontSize * 2);

		this.selectStr[0] = "第一";
		this.selectStr[1] = "第二";
		this.selectStr[2] = "第二";

		this.setRoomSelectBtn ();
	}

	void OnGUI(){
		if (this.isRoomSelect) {
			GUI.skin = this.selectSkin;
			GUIStyle selectStyle = GUI.skin.FindStyle ("selectSelect");
			GUIStyle arrowLeft = GUI.skin.FindStyle ("selectArrowL");
			GUIStyle arrowRight = GUI.skin.FindStyle ("selectArrowR");
			GUIStyle btnStyle = GUI.skin.FindStyle ("selectBtn");
			btnStyle.fontSize = this.selectFontSize;
			if (this.selectNumber != -1) {

				if (this.selectPoint != this.selectNumber) {
					float moveX = 0f;
					float moveY = 0f;

					// Only a move between rows 0 and 2 takes this branch. Here y moves at half
					// speed (0.8 s), and x heads first for row 1's arrow x, then for the target's.
					if(Mathf.Abs(this.selectNumber - this.selectPoint) > 1){

						moveY = ((this.selectRect[this.selectNumber].y - this.selectRect[this.selectPoint].y)
						      * Time.deltaTime) / 0.8f;
						// When the bar comes within one step of row 1's y, the x waypoint switches
						// to row 1.
						if (Mathf.Abs (this.selectNy - this.selectRect [1].y) < Mathf.Abs (moveY)) {
							this.selectPoint2 = 1;
							this.selectNx = this.setArrowX (1);
						}

						if (this.selectPoint2 != 1) {
							moveX = ((this.setArrowX (1) - this.setArrowX (this.selectPoint))
							      * Time.deltaTime) / 0.4f;
						} else {
							moveX = ((this.setArrowX (this.selectNumber) - this.setArrowX (1))
							      * Time.deltaTime) / 0.4f;
						}
					}else{
						// A one-row move covers the whole distance in about 0.4 s. At 1280 high,
						// rows 0 to 1 are 89.6 px apart, so at deltaTime 0.02 each frame moves
						// 4.48 px.
						moveY = ((this.selectRect[this.selectNumber].y - this.selectRect[this.selectPoint].y)
						      * Time.deltaTime) / 0.4f;
						moveX = ((this.setArrowX (this.selectNumber) - this.setArrowX (this.selectPoint))
						      * Time.deltaTime) / 0.4f;
					}
					this.selectNy += moveY;
					this.selectNx += moveX;

					// Snapping once within one step prevents overshoot, and setting selectPoint
					// here ends the slide and lets the OK button act.
					if (Mathf.Abs (this.selectNy - this.selectRect [this.selectNumber].y) < Mathf.Abs (moveY)) {
						this.selectNy = this.selectRect [this.selectNumber].y;
						this.selectPoint = this.selectNumber;
						this.selectPoint2 = this.selectNumber;
					}

					if(this.selectNumber == selectPoint){
						this.selectNx = setArrowX(this.selectNumber);
					}
				}
				GUI.Box (new Rect (this.selectRect [this.selectNumber].x, this.selectNy
				                   , this.selectRect [this.selectNumber].width, this.selectRect [this.selectNumber].height)
				         , string.Empty, selectStyle);
				// Arrow size scales from 18×35 px on a 720×1280 screen. The right arrow mirrors
				// the left one at Screen.width minus selectNx.
				GUI.Box (new Rect (this.selectNx - ((Screen.width * 18.0f) / 720.0f), this.selectNy + btnStyle.fontSize / 2f
				                   , (Screen.width * 18.0f) / 720.0f, Screen.height * 35.0f / 1280.0f)
				         , string.Empty, arrowLeft);
				GUI.Box (new Rect (Screen.width - this.selectNx, this.selectNy + btnStyle.fontSize / 2f
				                   , (Screen.width * 18.0f) / 720.0f, Screen.height * 35.0f / 1280.0f)
				         , string.Empty, arrowRight);
			}

			// Empty labels get no button, which is how unavailable rooms are hidden. At least
			// three labels are assumed.
			for(int i=0;i<3;i++){
				if(this.selectStr[i] != string.Empty){
					if(GUI.Button(this.selectRect[i], this.selectStr[i], btnStyle)){
						this.setSelectNumber(i, this.selectRect[i].y, this.setArrowX(i));
					}
				}
			}
		}
	}

	/// <summary>
	/// The first pick shows the OK button. Clicking the row already chosen changes nothing.
	/// </summary>
	private void setSelectNumber(int num, float y, float x){

		if(this.selectNumber == -1){
			this.selectOK.SetActive(true);
		}

		if (num != this.selectNumber) {

			this.selectPoint2 = this.selectNumber;
			this.selectPoint = this.selectNumber;
			this.selectNumber = num;

			// With nothing placed yet, the bar appears directly on the chosen row without sliding.
			if (this.selectNy == 0) {
				this.selectNy = y;
				this.selectNx = x;
				this.selectPoint = num;
				this.selectPoint2 = num;
			}

		}
	}

	/// <summary>
	/// Measures where the label, padded with full-width spaces, starts on screen by writing it into
	/// the "gText" GUIText and reading its screen rect. This overwrites that text and needs gText
	/// present.
	/// </summary>
	private float setArrowX(int num){
		string str = "　" + this.selectStr [num] + "　";

		// テスト用
		GUIText testG = GameObject.Find ("gText").GetComponent<GUIText> ();
		testG.text = str;
		testG.fontSize = this.selectFontSize;
		return testG.GetScreenRect ().x;
	}

	public void setRoomSelectBtn(){
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		bool mapSelect = gM.checkMapEventFlag ("mapSelect");
		// The button is shown and clickable only when the mapSelect flag is set and no sub-room or
		// event is active.
		if (mapSelect && !gM.isSubRoom && !gM.isEvent) {
			this.roomSelectBtn.renderer.enabled = true;
			this.roomSelectBtn.GetComponent<CircleCollider2D>().enabled = true;
		} else {
			this.roomSelectBtn.renderer.enabled = false;
			this.roomSelectBtn.GetComponent<CircleCollider2D>().enabled = false;
		}
	}

	public void setRoomName(string roomName){
		this.roomsName = roomName;
	}

	public void setScrollActive(bool isTrue){
		this.scrollLeft.SetActive (isTrue);
		this.scrollRight.SetActive (isTrue);
	}

	/// <summary>
	/// Each setter below sets the cover to the opposite of isTrue, and the cover is then forced off
	/// here.
	/// </summary>
	public void setScroll(bool isTrue){

		this.setScrollLeft (isTrue);
		this.setScrollRight (isTrue);
		this.cover.SetActive (false);
	}

	public void setScrollLeft(bool isTrue){
		this.scrollLeft.renderer.enabled = isTrue;
		this.scrollLeft.collider2D.enabled = isTrue;

		// When a button is disabled, the cover becomes active; the last setter called decides its
		// state.
		this.cover.SetActive (!isTrue);
	}

	public void setScrollRight(bool isTrue){
		this.scrollRight.renderer.enabled = isTrue;
		this.scrollRight.collider2D.enabled = isTrue;

		this.cover.SetActive (!isTrue);
	}

	public void setRoomSelect(string[] str){

		// Resetting these makes setSelectNumber treat the next pick as the first.
		this.selectPoint = -1;
		this.selectPoint2 = -1;
		this.selectNumber = -1;

		this.selectNx = 0;
		this.selectNy = 0;

		this.selectStr = str;

		this.isRoomSelect = true;
		this.setScroll (false);
		this.roomSelectBox.SetActive (true);
		this.selectOK.SetActive(false);
		// setScroll above turns the cover off, so it is turned back on after it.
		this.cover.SetActive(true);
	}

	public void setRoomSelectCannel(){
		this.isRoomSelect = false;
		this.setScroll (true);
		this.roomSelectBox.SetActive (false);
		this.selectOK.SetActive(false);
		this.cover.SetActive(false);
	}

	public void runRoomSelectBtn(){

		// After cancelling, the scroll buttons are deactivated outright; roomScrollControls.Start
		// in the next room reactivates them.
		this.setRoomSelectCannel ();

		this.scrollLeft.SetActive (false);
		this.scrollRight.SetActive (false);
	}

	public bool reRoomSelect(){
		return this.isRoomSelect;
	}


}
