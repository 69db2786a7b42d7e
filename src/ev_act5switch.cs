/*
 * Switch that toggles lamps by a six-row pattern. Each tap toggles the lamps marked in the current
 * row, opens the door only when all three cached states are lit, then moves to the next row.
 */
using UnityEngine;

public class ev_act5switch : MonoBehaviour {
	GameObject[] lamp = new GameObject[3];
	private bool[] isLamp = new bool[3];
	private bool[,] swPattern = {
		{false,false, true},
		{ true,false, true},
		{ true,false,false},
		{false, true,false},
		{ true, true,false}, 
		{ true, false,true},
		} ;
	/// <summary>
	/// Row index; Next(2) starts it at 0 or 1, and the tap wraps it mod 6.
	/// </summary>
	public int touchCnt;

	// Use this for initialization
	void Start () {
		isLamp [0] = false;
		isLamp [1] = false;
		isLamp [2] = false;
		lamp [0] = GameObject.Find ("obj_lamp0");
		lamp [1] = GameObject.Find ("obj_lamp1");
		lamp [2] = GameObject.Find ("obj_lamp2");
		System.Random r = new System.Random ();
		touchCnt = r.Next (2);
		}

	void OnMouseUpAsButton(){
		bool isOpen = true;
		for (int i =0; i<3; i++) {

			if(swPattern[touchCnt,i]){
				lamp[i].GetComponent<ev_act5lamp>().setLapm();
				// Only toggled lamps refresh their cached state; the others keep their last value.
				isLamp[i] = lamp[i].GetComponent<ev_act5lamp>().reLamp();
				}
			// Example from row 0: lamp2 turns on, but lamps 0 and 1 are off, so the door stays
			// shut.
			if(isLamp[i]==false){
				isOpen = false;
				}
			}
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (isOpen);
		touchCnt = (touchCnt + 1) % 6;
		SoundManager.Instance.PlaySE (13);
		}
}
