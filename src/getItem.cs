/*
 * Shows the sprite whose name matches the item and plays the getItem animation; an unmatched name
 * changes nothing. setAnimeOff disables the animator again.
 */
using UnityEngine;

public class getItem : MonoBehaviour {

	public Sprite[] itemsSprite;
	public string[] itemsName;
	
	void Start () {
	
	}
	
	public void setItemGet (string item) {
		for (int i = 0; i < itemsName.Length; i++) {
			if (itemsName[i] == item){
				gameObject.GetComponent<SpriteRenderer>().sprite = itemsSprite[i];
				Animator getAnimator = gameObject.GetComponent<Animator>();
				getAnimator.enabled = true;
				getAnimator.Play("getItem");
				break;
			}
		}
	}

	private void setAnimeOff(){
		Animator getAnimator = gameObject.GetComponent<Animator>();
		getAnimator.enabled = false;
	}
}
