/*
 * When the conversation view is open, a click closes it through LineManager. After 1.2 s, longer
 * than the 1.1 s close delay, it turns off hint mode in GameManager.
 */
using UnityEngine;

public class closeBtn : MonoBehaviour {

	LineManager lineM;
	GameManager gameM;
	
	void Start () {
		lineM = GameObject.Find("LineManager").GetComponent<LineManager>();
		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	void Update () {
	
	}

	void OnMouseUpAsButton(){
		if (lineM.isLine) {
			Animator lineBackGroundAnim = lineM.transform.FindChild("LINE").gameObject.GetComponent<Animator>();
			lineBackGroundAnim.Play ("activeOff");
			lineM.setLine(false, false);
			Invoke("setCoverOff", 1.2f);
		}
	}

	void setCoverOff(){
		gameM.setHintModeOff();
	}
}
