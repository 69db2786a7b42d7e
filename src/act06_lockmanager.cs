/*
 * Checks the combination. Every object tagged "ev6_lock" reports its digit, which is compared with
 * the answer entry chosen by the last character of that object's name. On a full match it waits
 * one second, then sets the "subsuji_OK" event and plays the wall panel's "kabedoor" animation.
 */
using UnityEngine;

public class act06_lockmanager : MonoBehaviour {
	bool isLockOpen;
	// Use this for initialization
	void Start () {
	}

	public void checkLockNumber(){
		int[] anserNumber = new int[4]{6,4,7,5};
		bool isTrue = true;
		GameObject[] locks = GameObject.FindGameObjectsWithTag("ev6_lock");
		for(int i=0; i<locks.Length; i++){
			int upNumber = locks[i].GetComponent<act06_lock>().reNumber();
			// A name ending in "2" is compared with anserNumber[2], which is 7. A non-digit last
			// character makes int.Parse throw, and a digit above 3 is outside the array.
			int index = int.Parse(locks[i].name.Substring(locks[i].name.Length-1,1));
			if( anserNumber[index] != upNumber ){
				isTrue = false;
				break;
			}
		}
		if (isTrue) {
			isLockOpen = true;
			Debug.Log ("open");
			Invoke ("setSubALockOff", 1.0f);
		} else {
			isLockOpen = false;
			Debug.LogError ("not");
		}
	}

	private void setSubALockOff(){
		// Checked again because a wrong digit entered during the one-second delay sets isLockOpen
		// back to false.
		if (isLockOpen) {
			GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
			gm.setObjEvent("subsuji_OK");
			GameObject.Find ("obj_kabepanel").collider2D.enabled = false;
			GameObject.Find ("obj_kabepanel").GetComponent<Animator>().enabled = true;
			GameObject.Find ("obj_kabepanel").GetComponent<Animator>().Play("kabedoor",0,0f);
		}
	}
}
