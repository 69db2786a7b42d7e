/*
 * Panel that cycles through three patterns. A tap advances this panel, stageE advances its
 * neighbours, and then the door is checked.
 */
using UnityEngine;

public class ev_act5panel : MonoBehaviour {
	public Sprite[] panelPattern;

	private int panelNumber;

	// Use this for initialization
	void Start () {
		// Start values are 1, 0, 2 for panels 0 to 2, while stageE wants 0, 1, 2.
		if (gameObject.name == "obj_panel0") {
			panelNumber = 1;
			}
		if (gameObject.name == "obj_panel1") {
			panelNumber = 0;
			}
		if (gameObject.name == "obj_panel2") {
			panelNumber = 2;
			}

		gameObject.GetComponent<SpriteRenderer> ().sprite = 
			panelPattern [panelNumber];
		}
	
	void OnMouseUpAsButton(){
		setPanelChange ();
		GameObject.Find ("door_e").GetComponent<stageE> ().pushButton (gameObject.name);
		GameObject.Find ("door_e").GetComponent<stageE> ().setOpenCheck ();
		SoundManager.Instance.PlaySE (14);		
		}

	public void setPanelChange(){
		// 0→1→2→0, so panelPattern needs three sprites.
		panelNumber = (panelNumber + 1) % 3;
		gameObject.GetComponent<SpriteRenderer> ().sprite = 
			panelPattern [panelNumber];
		}

	public int rePanelNumber(){
		return panelNumber;
		}
}
