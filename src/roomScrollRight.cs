/*
 * Scroll-right button, mirroring roomScrollLeft. Each click moves the bound room one panel right
 * (CENTER to RIGHT, or LEFT to CENTER) by playing an Animator clip, and hides both scroll buttons
 * while it plays. After 1.05 s it stops the Animator and shows the buttons that fit the new
 * position.
 */
using UnityEngine;

public class roomScrollRight : MonoBehaviour {

	private BackControl backC;
	
	/// <summary>
	/// Name of the room object, set by roomScrollControls.Start and looked up again on every click.
	/// </summary>
	private string clRoom = string.Empty;
	
	// Use this for initialization
	void Start () {
		this.backC = GameObject.Find("BackControl").GetComponent<BackControl>();
	}
	
	public void OnMouseUpAsButton () {

		string roomPos = GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().rePosition ();
		
		// At the RIGHT edge a click does nothing.
		if (roomPos != "RIGHT") {

			//アニメーションスクリプト有効
			GameObject.Find (this.clRoom).GetComponent<Animator> ().enabled = true;
			// The delay must outlast the clip, since setAnimeOff disables the Animator.
			Invoke ("setAnimeOff", 1.05f);

			if (roomPos == "CENTER") {
				GameObject.Find (this.clRoom).GetComponent<Animator> ().Play ("roomBtoC", 0, 0f);
				Debug.Log ("right BtoC");
				GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().setPosition ("RIGHT");
			} else {
				GameObject.Find (this.clRoom).GetComponent<Animator> ().Play ("roomAtoB", 0, 0f);
				Debug.Log ("right AtoB");
				GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().setPosition ("CENTER");
			}

			// Hiding both buttons also turns the cover on, via the setters in BackControl.
			this.backC.setScrollLeft (false);
			this.backC.setScrollRight (false);
		} 
		
	}
	
	private void setAnimeOff(){
		
		//アニメーションスクリプト無効
		GameObject.Find (this.clRoom).GetComponent<Animator> ().enabled = false;

		string roomPos = GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().rePosition ();
		// At RIGHT only the left button comes back, so the right button stays hidden at the edge.
		if (roomPos == "CENTER") {
			this.backC.setScrollLeft (true);
			this.backC.setScrollRight (true);
		} else if(roomPos == "RIGHT"){
			this.backC.setScrollLeft (true);
		}
	}
	
	public void setControlRoom(string roomName){
		this.clRoom = roomName;
	}

	public void setActive(bool isView){
		gameObject.renderer.enabled = isView;
		gameObject.GetComponent<CircleCollider2D>().enabled = isView;
	}

}
