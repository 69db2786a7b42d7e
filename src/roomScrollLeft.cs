/*
 * Scroll-left button. Each click moves the bound room one panel left (CENTER to LEFT, or RIGHT to
 * CENTER) by playing an Animator clip, and hides both scroll buttons while it plays. After 1.05 s
 * it stops the Animator and shows again the buttons that make sense for the new position.
 */
using UnityEngine;

public class roomScrollLeft : MonoBehaviour {


	private BackControl backC;

	/// <summary>
	/// Name of the room object, set by roomScrollControls.Start; the room is looked up by this name
	/// on every use.
	/// </summary>
	private string clRoom = string.Empty;

	// Use this for initialization
	void Start () {
		this.backC = GameObject.Find("BackControl").GetComponent<BackControl>();
	}
	
	public void OnMouseUpAsButton () {

		string roomPos = GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().rePosition ();

		// At the LEFT edge a click does nothing.
		if (roomPos != "LEFT") {

			//アニメーションスクリプト有効
			GameObject.Find (this.clRoom).GetComponent<Animator> ().enabled = true;
			// The Animator is enabled only for the move, so the delay must outlast the clip.
			Invoke ("setAnimeOff", 1.05f);

			if (roomPos == "CENTER") {
				GameObject.Find (this.clRoom).GetComponent<Animator> ().Play ("roomBtoA", 0, 0f);
				GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().setPosition ("LEFT");
			} else {
				GameObject.Find (this.clRoom).GetComponent<Animator> ().Play ("roomCtoB", 0, 0f);
				GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().setPosition ("CENTER");
			}

			// Hiding the buttons also turns the cover on, because each setter sets the cover to
			// the opposite of isTrue.
			this.backC.setScrollLeft (false);
			this.backC.setScrollRight (false);
		} 

	}

	private void setAnimeOff(){
		
		//アニメーションスクリプト無効
		GameObject.Find (this.clRoom).GetComponent<Animator> ().enabled = false;

		string roomPos = GameObject.Find (this.clRoom).GetComponent<roomScrollControls> ().rePosition ();
		// At LEFT only the right button returns, so the left button stays hidden at the edge;
		// either call turns the cover off.
		if (roomPos == "CENTER") {
			this.backC.setScrollLeft (true);
			this.backC.setScrollRight (true);
		} else if(roomPos == "LEFT"){
			this.backC.setScrollRight (true);
		}
	}

	public void setControlRoom(string roomName){
		this.clRoom = roomName;
	}

	/// <summary>
	/// Shows or hides the button and its circle collider together.
	/// </summary>
	public void setActive(bool isView){
		gameObject.renderer.enabled = isView;
		gameObject.GetComponent<CircleCollider2D>().enabled = isView;
	}

}
