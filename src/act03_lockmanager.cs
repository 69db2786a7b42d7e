/*
 * Checks the four lock dials against a fixed code after any dial changes. When all match, it opens
 * the vent after a one-second delay and starts an event chosen by a map flag. Otherwise it turns
 * every dial's collider back on.
 */
using UnityEngine;

public class act03_lockmanager : MonoBehaviour {
	private GameManager gameM;
	private bool isLockOpen;
	
	// Use this for initialization
	void Start () {
		gameM = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		isLockOpen = false;
	}
	
	public void checkLockNumber(){
		// Expected digit per dial, indexed by the dial number taken from the object name.
		int[] anserNumber = {5,2,6,4};
		bool isClear = true;
		GameObject[] touchObj = GameObject.FindGameObjectsWithTag("ev3_lock");
		for(int i = 0; i <touchObj.Length;i++){
			int upNumber = touchObj[i].GetComponent<act03_lock>().
				reNumber();
			// Takes the fifth character of the name as the dial index, so "lock2" gives 2; it must
			// be 0 to 3 to index anserNumber.
			int num = int.Parse(touchObj[i].name.Substring(4,1));
			if(anserNumber[num] != upNumber){
				isClear = false;
				break;
				}
			}
		if(isClear){
			isLockOpen = true;	
			// The one-second delay lets the last digit show before the vent object is destroyed.
			Invoke ("setLocksOpen", 1.0f);
			}
		else{
			isLockOpen = false;
			// Turning all four colliders on lets the player keep turning dials after a wrong code.
			GameObject.Find("subA").gameObject.transform.FindChild("lock0").gameObject.collider2D.enabled = true;
			GameObject.Find("subA").gameObject.transform.FindChild("lock1").gameObject.collider2D.enabled = true;
			GameObject.Find("subA").gameObject.transform.FindChild("lock2").gameObject.collider2D.enabled = true;
			GameObject.Find("subA").gameObject.transform.FindChild("lock3").gameObject.collider2D.enabled = true;
			}
		}
	
	void setLocksOpen(){
		// Tested again because a dial change during the delay can set isLockOpen back to false.
		if(isLockOpen){
			bool koushiTch = gameM.checkMapEventFlag("03_koushiTch");
			Destroy (GameObject.Find ("obj_tuukikou").gameObject);
			if(koushiTch == true){
				GameObject.Find("GameManager").GetComponent<GameManager>().setObjEvent("kaijo_1");
				}
			else{
				GameObject.Find("GameManager").GetComponent<GameManager>().setObjEvent("kaijo_0");
				}
			}
		}
	}
