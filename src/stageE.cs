/*
 * Checks the three panels for patterns 0, 1, 2 and sets the door to match. pushButton applies the
 * linked moves: an end panel advances the middle one, and the middle panel advances both ends.
 */
using UnityEngine;

public class stageE : MonoBehaviour {
	GameObject[] panel = new GameObject[3];
	private int[] openNumber = {0,1,2};

	// Use this for initialization
	void Start () {
		panel [0] = GameObject.Find ("obj_panel0");
		panel [1] = GameObject.Find ("obj_panel1");
		panel [2] = GameObject.Find ("obj_panel2");
		}
	
	public void pushButton(string name){
		if (name == "obj_panel0" || name == "obj_panel2") {
			// From the start 1, 0, 2, tapping panel0 gives panel0 2 and panel1 1.
			GameObject.Find("obj_panel1").GetComponent<ev_act5panel>().setPanelChange();
			} 
		else {
			GameObject.Find("obj_panel0").GetComponent<ev_act5panel>().setPanelChange();
			GameObject.Find("obj_panel2").GetComponent<ev_act5panel>().setPanelChange();
			}
		}

	public void setOpenCheck(){
		bool isOpen =true;
		// Stops at the first panel whose pattern differs from openNumber.
		for(int i=0;i<panel.Length;i++){
			int num = panel[i].GetComponent<ev_act5panel>().rePanelNumber();
			if(num!=openNumber[i]){
				isOpen = false;
				break;
				}
			}
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (isOpen);
		}
}
