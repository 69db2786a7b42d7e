/*
 * Reset button for one sub-area. Each click, or each direct resetButton call, has the
 * act07_machimanager on the object named subName reset the pieces, and adds one to the count.
 */
using UnityEngine;

public class act07_Reset : MonoBehaviour {
	act07_machimanager subM;
	public string subName;
	int resetCnt;
	// Use this for initialization
	void Start () {
		subM = GameObject.Find(subName).GetComponent<act07_machimanager>();
		resetCnt = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUpAsButton () {
		resetButton ();
		if (subName == "subF") {
			ev_act7_panel3machibow panel3 = GameObject.Find ("subF").GetComponent<ev_act7_panel3machibow> ();
			// resetCnt has just been incremented, so the hint shows on the 10th, 20th and later
			// clicks, not on the first.
			if (resetCnt % 10 == 0) {
				panel3.setAnserHint ();
			}
		}
	}

	public void resetButton(){
		subM.setResetMachibow ();
		resetCnt++;
	}
}
