/*
 * Checks a four-digit lock. Each dial tagged ev7_lock is matched against a fixed expected digit,
 * chosen by the digit at the end of the dial's name. A full match schedules the door-opening event
 * 0.8 seconds later.
 */
using UnityEngine;

public class act07_numbermanager : MonoBehaviour {

	public bool isLastOpen;
	
	void Start () {
	}

	public void checkOpen() {
		
		int[] keta = new int[] {7, 0, 8, 6};
		bool open = true;
		GameObject[] keys = GameObject.FindGameObjectsWithTag("ev7_lock");
		for (int i = 0; i < keys.Length; i++) {
			int getKeta = keys [i].GetComponent<act07_numbers>().reNumber();
			string getname = keys [i].name;
			// The name's last character indexes keta, so it must be a digit from 0 to 3. Any other
			// ending throws.
			int num = int.Parse(getname.Substring(getname.Length-1,1));
			if (keta [num] != getKeta) {
				open = false;
				break;
			}
		}

		if (open) {

			Debug.Log ("07 open");
			isLastOpen = true;
			Invoke ("setOpenEvent", 0.8f);

		} else {

			Debug.Log ("07 not Open");
			isLastOpen = false;

		}

	}

	void setOpenEvent() {

		Debug.Log("setEvent   " + isLastOpen);

		// isLastOpen is read again here, so a failed checkOpen during the 0.8-second wait cancels
		// the event.
		if (isLastOpen) {
			Debug.Log("setEvent GO");
			GameObject gm = GameObject.Find ("GameManager");
			GameManager gameM = gm.GetComponent<GameManager> ();
			gameM.setObjEvent ("opendoors_0");
			GameObject.Find("room07").transform.FindChild("obj_doors").GetComponent<Animator>().enabled = true;
		}


	}

}
