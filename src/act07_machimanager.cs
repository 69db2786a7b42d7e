/*
 * Coordinates one puzzle's rotating pieces, which are the active objects tagged machibow. It caps
 * how many selections are granted, resets every piece, and plays their in and out animations. It
 * also checks whether every active answer marker tagged machibowanser reports a hit. On success it
 * asks GameManager to start the clear event chosen by the panel name, unless that panel's finish
 * flag is already set. Tag searches cover the whole scene, not just this panel's children.
 */
using UnityEngine;

public class act07_machimanager : MonoBehaviour {
	/// <summary>
	/// Maximum number of selections isSelectOK grants before the next reset. At 0, every request is
	/// refused.
	/// </summary>
	public int machSelectCnt;
	private int selCnt;

	// Use this for initialization
	void Start () {
		selCnt = 0;
	}

	public void setResetMachibow() {

		selCnt = 0;

		GameObject[] machis = GameObject.FindGameObjectsWithTag("machibow");
		foreach (GameObject machi in machis) {
			machi.GetComponent<act07_machibow>().setResetPosition();
		}

	}

	public bool isSelectOK() {

		// With machSelectCnt 1, the first call returns true and later calls return false until
		// setResetMachibow zeroes selCnt.
		if (selCnt < machSelectCnt) {
			selCnt++;
			return true;
		} else {
			return false;
		}

	}

	public void checkAnser(string subName) {

		GameObject[] ansers = GameObject.FindGameObjectsWithTag("machibowanser");

		bool isClear = true;

		// Stops at the first marker without a hit. With no markers at all, the puzzle counts as
		// cleared.
		for (int z = 0; z < ansers.Length; z++) {
		
			if (!ansers[z].GetComponent<act07_machianser>().checkHit()) {
				isClear = false;
				break;
			}
		}

		if (isClear) {

			GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();

			// Only subC to subF trigger an event. Any other name only logs.
			switch (subName) {
				case "subC":
					bool panel0Fin = gm.checkMapEventFlag("07_panel0Fin");
					if (!panel0Fin) {
						gm.setObjEvent("machipuzzle0_0");
					}
					break;
				case "subD":
					bool panel1Fin = gm.checkMapEventFlag("07_panel1Fin");
					if (!panel1Fin) {
						gm.setObjEvent("machipuzzle1_0");
					}
					break;
				case "subE":
					bool panel2Fin = gm.checkMapEventFlag("07_panel2Fin");
					if (!panel2Fin) {
						gm.setObjEvent("machipuzzle2_0");
					}
					break;
				case "subF":
					bool panel3Fin = gm.checkMapEventFlag("07_panel3Fin");
					if (!panel3Fin) {
						gm.setObjEvent("machipuzzle3_0");
					}
					break;
			}

			Debug.Log("yattane!" + subName);

		} else {
			Debug.Log("booooow!" + subName);
		}

	}

	/** 回転体アニメーション **/
	public void setMachiAnime_in() {
		GameObject[] machis = GameObject.FindGameObjectsWithTag("machibow");
		for (int i = 0; i < machis.Length; i++) {
			machis[i].GetComponent<Animator>().enabled = true;
			machis[i].GetComponent<Animator>().Play("machi_in");
		}
	}

	/// <summary>
	/// Disabling the Animator leaves each piece in whatever pose its last animation gave it.
	/// </summary>
	public void setMachiAnime_stay() {
		GameObject[] machis = GameObject.FindGameObjectsWithTag("machibow");
		for (int i = 0; i < machis.Length; i++) {
			machis[i].GetComponent<Animator>().enabled = false;
		}
	}
	
	public void setMachiAnime_out() {
		GameObject[] machis = GameObject.FindGameObjectsWithTag("machibow");
		for (int i = 0; i < machis.Length; i++) {
			machis[i].GetComponent<Animator>().enabled = true;
			machis[i].GetComponent<Animator>().Play("machi_out");
		}
	}
}
