using UnityEngine;

public class act07_machianser : MonoBehaviour {
	public string subName;
	public bool isHit;
	public Collider2D hitCol;
	// Use this for initialization
	void Start () {
		isHit = false;
	}
	
	void OnTriggerEnter2D(Collider2D col){
		// Only the object named "anser" counts, and only the first one while it overlaps; each new
		// hit has the panel check its answer.
		if(col.gameObject.name == "anser"){
			if(isHit==false){
				hitCol = col;
				isHit = true;
				setAnsers();
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D col){
		// Clears only when the recorded collider leaves, so other exits are ignored.
		if (hitCol==col){
			isHit = false;
			hitCol = null;
		}
	}

	private void setAnsers(){
		GameObject.Find(subName).GetComponent<act07_machimanager>().checkAnser(subName);
	}

	public bool checkHit(){
		return isHit;
	}
}
