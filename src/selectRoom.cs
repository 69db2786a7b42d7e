using UnityEngine;

/// <summary>
/// Room menu button: toggles the room-select menu open or closed.
/// </summary>
public class selectRoom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		LineManager lM = GameObject.Find ("LineManager").GetComponent<LineManager> ();
		BackControl bC = GameObject.Find ("BackControl").GetComponent<BackControl> ();

		// Ignored while an event, the item view, a sub-room, a hint or dialogue lines are active.
		if (!gM.isEvent && !gM.isItems && !gM.isSubRoom && !gM.isHint && !lM.isLine) {

			if(!bC.reRoomSelect()){
				string[] str = this.selectStr ();
				bC.setRoomSelect (str);
			}else{
				bC.setRoomSelectCannel();
			}
					
		}
	}

	private string[] selectStr(){
		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		BackControl bC = GameObject.Find ("BackControl").GetComponent<BackControl> ();
		// The default values stay only for scenario parts not listed below.
		string[] str = new string[3]{"testA","testB","testC"};
		
		// An empty string hides that option, so rooms whose go flag is not set never appear.
		switch (gM.sinarioPart) {
		case "A":
			bool ing1;
			bool ing2;
			bool ing3;
						
			ing1 = gM.checkMapEventFlag ("room01_go");
			ing2 = gM.checkMapEventFlag ("room02_go");
			ing3 = gM.checkMapEventFlag ("room03_go");
			
			// Each room lists the other unlocked rooms; the current room is never offered.
			if (bC.roomsName == "room01") {
				if (ing2) {
					str [0] = "民舍外观";
				} else {
					Debug.Log ("room2 null");
					str [0] = string.Empty;
				}

				if (ing3) {
					str [1] = "民舍(内院)";
				} else {
					Debug.Log ("room3 null");
					str [1] = string.Empty;
				}
	
			}
			if (bC.roomsName == "room02") {
				if (ing1) {
					str [0] = "小巷";
				} else {
					Debug.Log ("room1 null");
					str [0] = string.Empty;
				}
				
				if (ing3) {
					str [1] = "民舍(内院)";
				} else {
					Debug.Log ("room3 null");
					str [1] = string.Empty;
				}
			}
			if (bC.roomsName == "room03") {
				if (ing2) {
					str [0] = "民舍外观";
				} else {
					str [0] = string.Empty;
				}
				str [1] = string.Empty;
			}
			// Part A never uses the third slot.
			str [2] = string.Empty;
			
			break;
		// Parts C and D offer no rooms, so the menu opens empty.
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
