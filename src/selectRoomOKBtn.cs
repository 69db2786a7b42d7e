/*
 * OK button of the room picker. It acts only after the highlight has finished sliding, maps the
 * chosen label to a scene name, starts an effect, closes the picker and hides the scroll buttons.
 * The scene loads 1.1 s later.
 */
using UnityEngine;

public class selectRoomOKBtn : MonoBehaviour {

	private string goSelectRoomName;

	// Use this for initialization
	void Start () {
	
	}
	
	private void OnMouseUpAsButton () {
		SoundManager.Instance.PlaySE (2);

		BackControl bC = GameObject.Find ("BackControl").GetComponent<BackControl> ();
		// The equality holds only once BackControl's slide has ended; this button is shown only
		// after a first pick.
		if (bC.selectPoint == bC.selectNumber) {
			Debug.Log(bC.selectStr[bC.selectNumber]);

			// The labels must match those built in selectRoom.selectStr. Any unmatched label falls
			// back to room01.
			switch(bC.selectStr[bC.selectNumber]){
			case "小巷":
				this.goSelectRoomName = "room01";
				break;
			case "民舍外观":
				this.goSelectRoomName = "room02";
				break;
			case "民舍(内院)":
				this.goSelectRoomName = "room03";
				break;
			case "room4":
				this.goSelectRoomName = "room04";
				break;
			case "room5":
				this.goSelectRoomName = "room05";
				break;
			case "room6":
				this.goSelectRoomName = "room06";
				break;
			case "room7":
				this.goSelectRoomName = "room07";
				break;
			case "room8":
				this.goSelectRoomName = "room07";
				break;
			default:
				this.goSelectRoomName = "room01";
				break;
			}

			EffectManager.Instance.setMakeEffect(1);
			// The load is deferred with Invoke on this object and runs after 1.1 s.
			Invoke("selectRoomGo", 1.1f);

			// This closes the picker and deactivates the scroll buttons; the next room's
			// roomScrollControls reactivates them.
			bC.runRoomSelectBtn();

		}
	}

	private void selectRoomGo(){
		Application.LoadLevel (this.goSelectRoomName);
	}

}
