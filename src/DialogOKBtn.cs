/*
 * Clicking this object closes the open dialog through MessageManager.
 */
using UnityEngine;

public class DialogOKBtn : MonoBehaviour {

	void Start () {
	}
	
	void OnMouseUpAsButton () {
		MessageManager messageM = GameObject.Find("MessageManager").GetComponent<MessageManager>();
		messageM.dialogOff();
	}
}
