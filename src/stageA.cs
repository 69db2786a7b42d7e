using UnityEngine;

/// <summary>
/// This stage's door is open from the start.
/// </summary>
public class stageA : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find ("room05").GetComponent<room05_manager> ().setDoorOpen (true);
		}
}
