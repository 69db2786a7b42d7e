/*
 * On click, when no event is running, usually plays window2f_0, and rarely window2f_1.
 */
using UnityEngine;

public class ev_act2window2f : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private void OnMouseUpAsButton () {

		GameManager gM = GameObject.Find ("GameManager").GetComponent<GameManager> ();

		if (!gM.isEvent) {
			
			int rd = System.DateTime.Now.Millisecond;

			// Milliseconds ending in 97, 98 or 99 (three values in a hundred) pick window2f_1.
			if(rd % 100 >= 97){
				Debug.Log(rd % 100);
				gM.setObjEvent ("window2f_1");
			}else{
				gM.setObjEvent ("window2f_0");
			}
		}
	}

}
