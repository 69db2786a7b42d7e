using UnityEngine;

/// <summary>
/// Colour-order puzzle. setColorTouch records each tile index. After the sixth, the sequence is
/// compared with anserPattern; a mismatch resets the tiles. Either way room05 gets the result and
/// doors_manager.setDoorOpened is called. setOpenCheck checks the same pattern step by step instead
/// of all at once.
/// </summary>
public class stageI : MonoBehaviour {
	int anserCnt;
	int[] anserPattern = {2,1,3,4,5,0};
	int[] selectNumber = {-1,-1,-1,-1,-1,-1};
		// Use this for initialization
	void Start () {
		setReset ();
	}
		
	public void setColorTouch(int num){
		// Each tile disables its own collider when touched, so at most six touches arrive before a
		// reset.
		selectNumber [anserCnt] = num;
		anserCnt++;
		if (anserCnt == 6) {
			setOpenChecks();
		}

	}

	void setOpenChecks(){
		bool isTrue = true;
		for (int i = 0; i<6; i++) {
			if (selectNumber [i] != anserPattern [i]) {
				isTrue = false;
				setReset ();
				break;
			}
		}
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (isTrue);
		GameObject.Find ("doors").GetComponent<doors_manager> ().setDoorOpened ();
	}


	/// <summary>
	/// A wrong step, or any call after six correct steps, resets progress and the tiles. The sixth
	/// correct step opens the door.
	/// </summary>
	public void setOpenCheck(int num){
		Debug.Log (num);
		if (anserCnt >= 6) {
			setReset ();
			GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (false);
		} else if (num == anserPattern [anserCnt]) {
			anserCnt++;
			if (anserCnt == 6) {
				GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (true);
			}
		} else {
			setReset ();
		}
	}

	void setReset(){
		anserCnt = 0;
		// -1 marks a slot that has not been touched.
		selectNumber[0] = -1;selectNumber[1] = -1;
		selectNumber[2] = -1;selectNumber[3] = -1;
		selectNumber[4] = -1;selectNumber[5] = -1;
	
		// Hides every tile and makes it clickable again.
		for (int i = 0; i<6; i++) {
			string name = "obj_color" + i;
			GameObject.Find (name).GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find (name).collider2D.enabled = true;
		}
	}
}
