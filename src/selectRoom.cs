/*
 * Room-select button. When no event, item view, sub-room, hint or LineManager line is open, a
 * click toggles BackControl's picker: it either opens it with labels from selectStr or cancels it.
 * selectStr blanks the labels for rooms that cannot be reached, and blank labels get no button in
 * the picker.
 */
using UnityEngine;

public class selectRoom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		LineManager lM = GameObject.Find ("LineManager").GetComponent<LineManager> ();
		BackControl bC = GameObject.Find ("BackControl").GetComponent<BackControl> ();

		// Any open overlay blocks the click entirely.
		if (!gM.isEvent && !gM.isItems && !gM.isSubRoom && !gM.isHint && !lM.isLine) {

			if(!bC.reRoomSelect()){
				string[] str = this.selectStr ();
				bC.setRoomSelect (str);
			}else{
				bC.setRoomSelectCannel();
			}
					
		}
	}

	/// <summary>
	/// Starts from three placeholder labels and rewrites them according to the scenario part. Part
	/// A fills slots 0 and 1 with the two rooms other than the current one (BackControl.roomsName),
	/// each only if its roomNN_go flag is set, and always blanks slot 2. Parts C and D blank every
	/// slot; any other part keeps the placeholders. The labels must match the cases in
	/// selectRoomOKBtn, which maps them back to scene names. For example, in room02 with only
	/// room01_go set, the result is "小巷", then two blanks.
	/// </summary>
	private string[] selectStr(){
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		BackControl bC = GameObject.Find ("BackControl").GetComponent<BackControl> ();
		string[] str = new string[3]{"testA","testB","testC"};
		
		switch (gM.sinarioPart) {
		case "A":
			bool room01Go;
			bool room02Go;
			bool room03Go;
						
			room01Go = gM.checkMapEventFlag ("room01_go");
			room02Go = gM.checkMapEventFlag ("room02_go");
			room03Go = gM.checkMapEventFlag ("room03_go");
			
			// In part A, a room name other than room01, room02 or room03 leaves testA and testB in
			// slots 0 and 1.
			if (bC.roomsName == "room01") {
				if (room02Go) {
					str [0] = "民舍外观";
				} else {
					Debug.Log ("room2 null");
					str [0] = string.Empty;
				}

				if (room03Go) {
					str [1] = "民舍(内院)";
				} else {
					Debug.Log ("room3 null");
					str [1] = string.Empty;
				}
	
			}
			if (bC.roomsName == "room02") {
				if (room01Go) {
					str [0] = "小巷";
				} else {
					Debug.Log ("room1 null");
					str [0] = string.Empty;
				}
				
				if (room03Go) {
					str [1] = "民舍(内院)";
				} else {
					Debug.Log ("room3 null");
					str [1] = string.Empty;
				}
			}
			// From room03 only room02 can be offered.
			if (bC.roomsName == "room03") {
				if (room02Go) {
					str [0] = "民舍外观";
				} else {
					str [0] = string.Empty;
				}
				str [1] = string.Empty;
			}
			str [2] = string.Empty;
			
			break;
		case "D":
			str [0] = string.Empty;
			str [1] = string.Empty;
			str [2] = string.Empty;
			
			break;
		case "C":
			str [0] = string.Empty;
			str [1] = string.Empty;
			str [2] = string.Empty;
			
			break;
		}

		return str;
	}

}
