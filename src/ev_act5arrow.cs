/*
 * Arrow tile. A tap hands this object to stageH on door_h and plays sound 14. setArrows stores an
 * index and shows the matching sprite, which reArrowNumber reports back.
 */
using UnityEngine;

public class ev_act5arrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUpAsButton(){
		GameObject.Find ("door_h").GetComponent<stageH> ().setArrows (gameObject);
		SoundManager.Instance.PlaySE (14);
		}
	public Sprite[] arrowS;
	private int arrowNumber;

	public void setArrows(int num){
		arrowNumber = num;
		// num must be a valid index into arrowS.
		gameObject.GetComponent<SpriteRenderer> ().sprite = 
			arrowS [num];
		}
	public int reArrowNumber(){
		return arrowNumber;
		}
}
