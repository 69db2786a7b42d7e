using UnityEngine;

public class ev_act7_panel3machibow : MonoBehaviour {

	private GameObject ansers;

	// Use this for initialization
	void Start () {

		ansers = this.gameObject.transform.FindChild("anserbow").gameObject;
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		// The answer pointer stays hidden until the 07_machiadd flag is set, so a reload keeps the
		// state it had, with the one pick that the pointer allows.
		bool machiAdd = gm.checkMapEventFlag("07_machiadd");
		if (!machiAdd) {
			ansers.SetActive(false);
		} else {
			gameObject.GetComponent<act07_machimanager>().machSelectCnt = 1;
		}
	}
	
	public void setAnserbow() {
		ansers.SetActive(true);
		// Adding the answer pointer allows exactly one pick on this panel.
		gameObject.GetComponent<act07_machimanager>().machSelectCnt = 1;
	}

	public void setAnserHint() {
		GameObject gameM = GameObject.Find ("GameManager");
		GameManager gm = gameM.GetComponent<GameManager> ();
		gm.setObjEvent("panel3hint_0");
	}


}
