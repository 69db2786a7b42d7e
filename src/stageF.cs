/*
 * Painting-order puzzle. Three touches are recorded in order and then compared with 3, 0, 5. A
 * wrong order hides and re-enables all six paintings, and a right one marks it cleared. After
 * clearing, touched paintings hide again.
 */
using UnityEngine;

public class stageF : MonoBehaviour {
	private int[] anserPattern = { 3, 0, 5 };
	private int[] selectNumber = {-1,-1,-1};
	public int touchCnt;
	private bool isClear;

	// Use this for initialization
	void Start () {
		setReset ();
		}
	
	public void setKaigaTouch(int num){
		if (!isClear) {
			// touchCnt is the next slot, and reaching 3 triggers the check.
			selectNumber [touchCnt] = num;
			touchCnt++;
			if (touchCnt == 3) {
				setOpenCheck ();
				}
			}
		else {
			string name = "obj_kaiga"+num;
			GameObject.Find(name).GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	
	public void setOpenCheck(){
		bool isOpen = true;
		for (int i = 0; i <3;i++) {
			if(selectNumber[i]!=anserPattern[i]){
				isOpen = false;
				setReset();
				break;
				}
			}
		// The door state is set first, so setDoorOpened then plays the open or failure sound.
		GameObject.Find("room05").GetComponent<room05_manager> ().setDoorOpen (isOpen);
		isClear = isOpen;
		GameObject.Find ("doors").GetComponent<doors_manager> ().setDoorOpened ();
		}

	void setReset(){
		touchCnt = 0;
		selectNumber[0] = -1;
		selectNumber[0] = -1;
		selectNumber[0] = -1;
		// Expects obj_kaiga0 to obj_kaiga5 to exist.
		for (int i = 0; i < 6; i++) {
			string str = "obj_kaiga" + i;
			GameObject.Find(str).GetComponent<SpriteRenderer> ().enabled = false;	
			GameObject.Find(str).collider2D.enabled = true;
			}
		}
	}
