/*
 * Lets the player drag a piece with the mouse and put it back. A press records the mouse position
 * and turns off the collider. Dragging moves the object by the mouse delta while this piece is
 * selected or the manager allows selection. Release turns the collider back on and, for
 * "anserbow", asks the manager to check the answer.
 */
using UnityEngine;

public class act07_machibow : MonoBehaviour {
	public Vector3 defPos;
	public Vector3 defAng;
	public Vector3 mouseP;
	public Vector3 mouseP2;
	Vector3 screenToWorldPointPosition;
	public bool isSelect;
	act07_machimanager subM;
	public string subName;
	// Use this for initialization
	void Start () {
		defPos = gameObject.transform.position;
		defAng = gameObject.transform.eulerAngles;
		subM = GameObject.Find(subName).GetComponent<act07_machimanager>();
	}
	
	void OnMouseDown () {
		mouseP2 = Input.mousePosition;
		gameObject.collider2D.enabled = false;
	}

	void OnMouseDrag () {
		Debug.Log ("drag "+gameObject.name);
		if(isMoving()){
			// Once set, isSelect keeps this piece movable even if the manager later stops allowing
			// selection; only setResetPosition clears it.
			isSelect = true;
			mouseP = Input.mousePosition;
			Vector3 tmp = gameObject.transform.position;
			tmp = Camera.main.WorldToScreenPoint(tmp);
			float x = mouseP.x - mouseP2.x;
			float y = mouseP.y - mouseP2.y;
			// Moves of one pixel or less on both axes are skipped without updating mouseP2, so a
			// slow drag builds up until its total passes one pixel.
			if ( System.Math.Abs(x) > 1.0f || System.Math.Abs(y) > 1.0f ){
				// Setting z to 12 fixes the distance from the camera that ScreenToWorldPoint uses,
				// so the piece always lands at that depth.
				tmp.x += x;tmp.y += y;tmp.z = 12;
				mouseP2 = mouseP;
				screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(tmp);
				gameObject.transform.position = screenToWorldPointPosition;
			}
		}
	}
	
	void OnMouseUp () {
		gameObject.collider2D.enabled = true;
		if(gameObject.name == "anserbow"){
			GameObject.Find(subName).GetComponent<act07_machimanager>().checkAnser(subName);
		}
	}

	public void setResetPosition(){
		gameObject.transform.position = defPos;
		gameObject.transform.eulerAngles = defAng;
		isSelect = false;
		gameObject.collider2D.enabled = true;
	}
	
	public bool checkSelect(){
		return isSelect;
	}

	public bool isMoving(){
		if(isSelect || subM.isSelectOK()){
			return true;
		}else{
			return false;
		}
	}
}
