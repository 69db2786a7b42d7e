/*
 * Holds event illustration sprites and shows one on this object or on its child subCG. It also
 * plays one of four Animator states from their start. The AnimationType methods enable the
 * Animator first, so they still work after setAnimationEnabledOFF.
 */
using UnityEngine;

public class setEventCG : MonoBehaviour {

	/// <summary>
	/// An inspector-assigned array replaces this five-slot default. An index outside it throws.
	/// </summary>
	public Sprite[] Ecg = new Sprite[5];

	void Start () {
	
	}

	void Update () {
	
	}

	public void setEventSprite(int index) {
		gameObject.GetComponent<SpriteRenderer>().sprite = Ecg [index];
	}

	/// <summary>
	/// Copies whatever sprite the main renderer currently shows onto the subCG child.
	/// </summary>
	public void setSubSprite() {
		gameObject.transform.FindChild("subCG").gameObject.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
	}

	public void setSubSprite2(int index) {
		gameObject.transform.FindChild("subCG").gameObject.GetComponent<SpriteRenderer>().sprite = Ecg [index];
	}

	public void AnimationTypeA() {
		
		
		gameObject.GetComponent<Animator> ().enabled = true;
		// Playing layer 0 at normalized time 0 restarts the clip even if it is already playing.
		gameObject.GetComponent<Animator> ().Play ("typeA", 0, 0.0f);
		
		
	}
	public void AnimationTypeB() {
		
		
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<Animator> ().Play ("typeB", 0, 0.0f);
		
		
	}
	public void AnimationTypeC() {
		
		
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<Animator> ().Play ("typeC", 0, 0.0f);
		
		
	}
	public void AnimationTypeD() {
		
		
		gameObject.GetComponent<Animator> ().enabled = true;
		gameObject.GetComponent<Animator> ().Play ("typeD", 0, 0.0f);
		
		
	}

	public void setAnimationEnabledOFF() {
		gameObject.GetComponent<Animator>().enabled = false;
	}

}
