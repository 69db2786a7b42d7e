/*
 * Tracks progress through ten door stages, door_a to door_j, by index. Awake finds them all while
 * they are still active, since GameObject.Find skips inactive objects. Start then hides every
 * stage but the current one and sets doors_manager to it. setNextStage moves forward one stage and
 * clears the open flag that puzzle scripts set through setDoorOpen.
 */
using UnityEngine;

public class room05_manager : MonoBehaviour {
	int stageNumber;
	bool isDoorOpen;
	/// <summary>
	/// Ten slots, indices 0 to 9; stageNumber starts at 0.
	/// </summary>
	GameObject[] stage = new GameObject[10];
	// Use this for initialization
	void Awake () {
		stage [0] = GameObject.Find ("door_a");
		stage [1] = GameObject.Find ("door_b");
		stage [2] = GameObject.Find ("door_c");
		stage [3] = GameObject.Find ("door_d");
		stage [4] = GameObject.Find ("door_e");
		stage [5] = GameObject.Find ("door_f");
		stage [6] = GameObject.Find ("door_g");
		stage [7] = GameObject.Find ("door_h");
		stage [8] = GameObject.Find ("door_i");
		stage [9] = GameObject.Find ("door_j");
	}
	
	/// <summary>
	/// A key shortcut skips ahead, up to the last stage; it does not check the door state.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.A) && stageNumber < stage.Length - 1){
			setNextStage();
		}
	}
	
	void Start () {
		for (int i = 0; i < stage.Length; i++) {
			if(stageNumber != i){
				stage[i].SetActive(false);
			}else{
				// Only the current stage stays active, and doors_manager is set to its index.
				GameObject.Find("doors").GetComponent<doors_manager>().setDoor(i);
			}
		}
	}

	public void setNextStage(){
		// Hides the old stage before the index moves, then shows the new one.
		stage [stageNumber].SetActive (false);
		stageNumber ++;
		stage [stageNumber].SetActive (true);

		GameObject.Find ("doors").GetComponent<doors_manager> ().setDoor (stageNumber);
		// Each new stage starts closed until its puzzle reports success.
		isDoorOpen = false;
	}

	public void setDoorOpen(bool isTrue){
		isDoorOpen = isTrue;
	}

	public bool reDoorOpen(){
		return isDoorOpen;
	}

	public int reStageNumber(){
		return stageNumber;
	}
}
