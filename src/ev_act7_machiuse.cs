/*
 * When no event runs and the item has been used, a click starts panel3machiAdd_0 and resets the
 * panel on subF. After 2.5 seconds it shows subF's answer pointer, which also sets that panel's
 * selection cap to one.
 */
using UnityEngine;

public class ev_act7_machiuse : MonoBehaviour {

	private GameManager gameM;
	// Use this for initialization
	void Start () {
		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	void OnMouseUpAsButton () {
		if (!gameM.isEvent) {
			bool machibowUsed = gameM.checkItemUsed("item_machibow");
			if (machibowUsed) {
				gameM.setObjEvent("panel3machiAdd_0");
				GameObject.Find("subF").transform.FindChild("reset").GetComponent<act07_Reset>().resetButton();
				Invoke("setMachibowAdd", 2.5f);
			}


		}
	}

	private void setMachibowAdd() {
		GameObject.Find("subF").GetComponent<ev_act7_panel3machibow>().setAnserbow();
	}
}
