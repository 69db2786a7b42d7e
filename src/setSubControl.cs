/*
 * Owns the six sub-room panels subA to subF and the close button. Awake finds each one and hides
 * it. Each panel's _in method activates it, enables its Animator and plays its entry clip. Its
 * _out method plays the exit clip but leaves the panel active, and only its _end method
 * deactivates it, so a panel stays visible until _end is called. The close button is shown or
 * hidden separately through setCloseBtn. All six panel groups follow the same pattern.
 */
using UnityEngine;

public class setSubControl : MonoBehaviour {

	private GameObject subA;
	private GameObject subB;
	private GameObject subC;
	private GameObject subD;
	private GameObject subE;
	private GameObject subF;
	private GameObject subClose;

	/// <summary>
	/// Lookups happen in Awake while the panels are still active. GameObject.Find skips inactive
	/// objects, so once they are hidden these fields are the only way this class reaches them.
	/// </summary>
	void Awake() {

		subA = GameObject.Find("subA");
		subB = GameObject.Find("subB");
		subC = GameObject.Find("subC");
		subD = GameObject.Find("subD");
		subE = GameObject.Find("subE");
		subF = GameObject.Find("subF");
		subClose = GameObject.Find("subClose");

		// A panel absent from the scene stays null here. Any later _in, _out or _end call for it
		// then throws.
		if (subA != null) {
			subA.SetActive(false);
		}
		if (subB != null) {
			subB.SetActive(false);
		}
		if (subC != null) {
			subC.SetActive(false);
		}
		if (subD != null) {
			subD.SetActive(false);
		}
		if (subE != null) {
			subE.SetActive(false);
		}
		if (subF != null) {
			subF.SetActive(false);
		}
		if (subClose != null) {
			subClose.SetActive(false);
		}

	}

	void Start () {
	}

	public void setSubA_in() {
		subA.SetActive(true);
		// The Animator is enabled before Play so the clip runs even if the Animator was left
		// disabled.
		subA.GetComponent<Animator>().enabled = true;
		subA.GetComponent<Animator>().Play("subA_in");
	}

	public void setSubA_out() {
		// The panel stays active while the exit clip plays. setSubA_end must be called afterwards
		// to hide it.
		subA.GetComponent<Animator>().enabled = true;
		subA.GetComponent<Animator>().Play("subA_out");
	}

	public void setSubA_end() {
		subA.SetActive(false);
	}

	public void setSubB_in() {
		subB.SetActive(true);
		subB.GetComponent<Animator>().enabled = true;
		subB.GetComponent<Animator>().Play("subB_in");
	}

	public void setSubB_out() {
		subB.GetComponent<Animator>().enabled = true;
		subB.GetComponent<Animator>().Play("subB_out");
	}

	public void setSubB_end() {
		subB.SetActive(false);
	}

	public void setSubC_in() {
		subC.SetActive(true);
		subC.GetComponent<Animator>().enabled = true;
		subC.GetComponent<Animator>().Play("subC_in");
	}
	
	public void setSubC_out() {
		subC.GetComponent<Animator>().enabled = true;
		subC.GetComponent<Animator>().Play("subC_out");
	}
	
	public void setSubC_end() {
		subC.SetActive(false);
	}

	public void setSubD_in() {
		subD.SetActive(true);
		subD.GetComponent<Animator>().enabled = true;
		subD.GetComponent<Animator>().Play("subD_in");
	}
	
	public void setSubD_out() {
		subD.GetComponent<Animator>().enabled = true;
		subD.GetComponent<Animator>().Play("subD_out");
	}
	
	public void setSubD_end() {
		subD.SetActive(false);
	}

	public void setSubE_in() {
		subE.SetActive(true);
		subE.GetComponent<Animator>().enabled = true;
		subE.GetComponent<Animator>().Play("subE_in");
	}

	public void setSubE_out() {
		subE.GetComponent<Animator>().enabled = true;
		subE.GetComponent<Animator>().Play("subE_out");
	}

	public void setSubE_end() {
		subE.SetActive(false);
	}

	public void setSubF_in() {
		subF.SetActive(true);
		subF.GetComponent<Animator>().enabled = true;
		subF.GetComponent<Animator>().Play("subF_in");
	}

	public void setSubF_out() {
		subF.GetComponent<Animator>().enabled = true;
		subF.GetComponent<Animator>().Play("subF_out");
	}
	
	public void setSubF_end() {
		subF.SetActive(false);
	}

	/// <summary>
	/// Shows or hides the close button directly, with no animation.
	/// </summary>
	public void setCloseBtn(bool isTrue) {
		subClose.SetActive(isTrue);
	}

}
