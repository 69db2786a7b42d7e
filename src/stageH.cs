using UnityEngine;

/// <summary>
/// Arrow-swap puzzle with a move counter. Start shows the starting values on obj_arrow0 to
/// obj_arrow5 and sets a limit of 30. Each setArrows call swaps the clicked arrow's value with one
/// of two spare values, then checks all six against openNumber and redraws the moves left.
/// </summary>
public class stageH : MonoBehaviour {
	int touchCnt;
	GameObject cnt0;
	GameObject cnt1;
	int limitCnt;
	int[] openNumber = {7,1,6,2,5,3};
	int[] usedNumber = {2,5,0,4,1,7};
	int[] notNumber = {3,6};
	// Use this for initialization
	void Awake () {
	}

	void Start () {
		for(int i=0;i<6;i++){
			string name = "obj_arrow"+i;
			GameObject.Find(name).GetComponent<ev_act5arrow>().setArrows( usedNumber[i] );
		}
		cnt0 = GameObject.Find("cnt0");
		cnt1 = GameObject.Find("cnt1");
		limitCnt = 30;
		setCounters ();
	}
		
	public void setArrows(GameObject obj){
		// The tenth character is the arrow index, so "obj_arrow4" gives 4.
		int number = int.Parse( obj.name.Substring(9,1));
		// Spare slots alternate: the first touch uses slot 0, which holds 3, the second uses slot
		// 1, which holds 6, then slot 0 again.
		int spare = touchCnt % 2;
		int tmp = notNumber[spare];
		// For example, clicking obj_arrow0 first gives it 3 and puts its old 2 into spare slot 0.
		notNumber[spare] = usedNumber[number];
		usedNumber[number] = tmp;

		obj.GetComponent<ev_act5arrow>().setArrows(tmp);
		touchCnt++;
		setOpenCheck ();
		setCounters ();
	}

	public void setOpenCheck(){
		bool isTrue = true;
		for(int i=0;i<6;i++){
			string name = "obj_arrow"+i;
			int num = GameObject.Find (name).GetComponent<ev_act5arrow> ().reArrowNumber ();
			if( num != openNumber[i]){
				isTrue = false;
				break;
			}
		}
		// The door flag follows the current layout, so a move that breaks a solved pattern closes
		// the door again.
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (isTrue);
	}

	void setCounters(){
		// With 27 moves left it shows 2 and 7. Below 10 the tens sprite is cleared so one digit
		// shows. Below 0 only a single 0 is shown; moves are not blocked.
		int movesLeft = limitCnt - touchCnt;
		int ones = movesLeft % 10;
		int tens = movesLeft / 10;
		if (movesLeft < 0) {
			cnt1.GetComponent<SpriteRenderer>().sprite = null;
			cnt0.GetComponent<ev_act5cnt> ().setNumbers (0);
		} else {
			cnt1.GetComponent<ev_act5cnt> ().setNumbers (tens);
			cnt0.GetComponent<ev_act5cnt> ().setNumbers (ones);
			if ( movesLeft < 10)
				cnt1.GetComponent<SpriteRenderer>().sprite = null;
		}
	}

	public void setCounterOff(){
		cnt1.GetComponent<SpriteRenderer>().sprite = null;
		cnt0.GetComponent<SpriteRenderer>().sprite = null;
		Debug.Log("counter off");
	}
}
