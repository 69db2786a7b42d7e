/*
 * Kanji puzzle. Picking any three of kanji 1, 2 and 3, in any order, opens the door. Picking 0, 4
 * and 5 instead moves obj_tana to the third pick and deactivates those three tiles. Any other trio
 * resets all six tiles. firstTchObj gives the animation phase, so tiles start selected or reset
 * animations in step.
 */
using UnityEngine;

public class stageG : MonoBehaviour {
	private int touchCnt;
	private GameObject firstTchObj;
	private int[] anserNumber = {1,2,3};
	private int[] omakeNumber = {0,4,5};
	private int[] selectNumber = {-1,-1,-1,-1,-1,-1};

	// Use this for initialization
	void Start () {
		// Set before reset, because reset reads firstTchObj's animator.
		firstTchObj = GameObject.Find("obj_kanji0");
		reset ();
		}

	public void setSelect(int num,GameObject obj){
		// After a reset clears it, the first pick of the next round becomes the phase source.
		if (touchCnt == 0&&firstTchObj==null){
			firstTchObj = obj;
			}
		bool isEmpty = true;
		// Scans all six slots, so a number already picked is ignored.
		for (int i = 0; i < 6; i++) {
			if(selectNumber[i]==num){
				isEmpty = false;
				break;
				}
			}
		if (isEmpty) {
			selectNumber[touchCnt] = num;
			obj.GetComponent<Animator> ().enabled = true;
			obj.GetComponent<Animator> ().Play ("kanjiSelect",0,firstTchObj.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime);
			obj.collider2D.enabled = false;
			touchCnt++;
			if (touchCnt == 3) {
				setAnserCheck ();
				}
			}
		
	}

	void setAnserCheck(){
		int hitCnt = 0;
		// Each pick counts once if it is in anserNumber; for example, 3, 1, 2 gives hitCnt 3.
		for (int i=0;i<3;i++){
			for (int t = 0; t < 3; t++) {
				if(selectNumber[i] == anserNumber[t]){
					hitCnt ++;
					break;
					}
				}
			}
		if (hitCnt==3) {
			GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen(true);
			GameObject.Find("doors"). GetComponent<doors_manager>().setDoorOpened();	
			// selectNumber is kept, so picks 1, 2 and 3 stay blocked by the duplicate check.
			touchCnt =0;
			}
		else {
			GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen(false);
			setOmakeCheck();
			}
		}

	void setOmakeCheck(){
		int hitCnt = 0;
		for (int i=0;i<3;i++){
			for (int t = 0; t < 3; t++) {
				if(selectNumber[i] == omakeNumber[t]){
					hitCnt ++;
					break;
					}
				}
			}
		if (hitCnt==3) {
			Debug.Log("omake ok");
			string str = string.Empty;
			str = "obj_kanji" + selectNumber[2];
			// Casting through Vector2 drops z, so obj_tana lands at z = 0.
			Vector2 vec = (Vector2)GameObject.Find(str).transform.position;
			GameObject.Find("obj_tana").transform.position = (Vector3)vec;
			for(int i = 0; i <3;i++){
				str = "obj_kanji" + omakeNumber[i];
				GameObject.Find(str).SetActive(false);
				}
			touchCnt =0;
			firstTchObj = null;
			}
		else {
			Debug.Log("omake ng");
			reset();
			}
		}

	void reset(){
		touchCnt = 0;
			selectNumber[0] = -1;
			selectNumber[1] = -1;
			selectNumber[2] = -1;
			selectNumber[3] = -1;
			selectNumber[4] = -1;
			selectNumber[5] = -1;
			
		for(int i = 0;i<6;i++){
			string str = "obj_kanji"+i;
			// Uses firstTchObj's phase before it is cleared below.
			GameObject.Find(str).GetComponent<Animator>().
						Play ("kanjiSelectReset",0,firstTchObj.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime);
			}
		firstTchObj = null;
		}

	void Update () {
		// Key B replays the reset animation on obj_kanji0.
		if (Input.GetKeyDown (KeyCode.B)) {
			string str = "obj_kanji"+0;
			GameObject.Find(str).GetComponent<Animator>().
				Play ("kanjiSelectReset",0,firstTchObj.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime);
			}
		}
}
