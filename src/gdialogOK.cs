using UnityEngine;

public class gdialogOK : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseUpAsButton (){
	    // The scene must contain an object named GalleryManager, otherwise this lookup throws.
	    GalleryManager gManager = GameObject.Find("GalleryManager").GetComponent<GalleryManager>();
	    gManager.setDialog(false);
	}
}
