/*
 * A flashing sprite: each setDanger or setNotDanger call toggles the renderer and adds one to a
 * shared flash count. setDanger speeds the animator up by 2% each time and leaves the sprite shown
 * on the 32nd count. setNotDanger divides the speed by 1.5 and hides the sprite on the 4th.
 */
using UnityEngine;

public class ev_act5danger : MonoBehaviour {
	bool isFlash;
	int cnt;
	// Use this for initialization
	void Start () {
		isFlash = false;
		cnt = 0;
	}

	private void setFlashing(){
		isFlash = !isFlash;
		renderer.enabled = isFlash;
	}

	void setDanger(){
		isFlash = !isFlash;
		renderer.enabled = isFlash;
		gameObject.GetComponent<Animator> ().speed *= 1.02f;
		cnt++ ;
		Debug.Log (cnt);
		if (cnt == 32) {
			setRenderer(true);
		}
	}

	void setNotDanger(){
		isFlash = !isFlash;
		renderer.enabled = isFlash;
		gameObject.GetComponent<Animator> ().speed /= 1.5f;
		cnt++ ;
		Debug.Log (cnt);
		if (cnt == 4) {
			setRenderer (false);
			Debug.Log ("denger end");
		}
	}

	
	private void setRenderer(bool isTrue){
		GetComponent<Animator>().enabled = false;
		renderer.enabled = isTrue;
	}
}
