using UnityEngine;

public class setItemIconPlate : MonoBehaviour {

		public Sprite[] iconPlate;
		public string[] iconName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	    /// <summary>
	    /// Uses the same index for name and sprite, so iconPlate must follow iconName order; an
	    /// unknown name changes nothing.
	    /// </summary>
	    public void setIconP(string name){
			for(int i=0;i<iconName.Length;i++){
				if(iconName[i] == name){
					gameObject.GetComponent<SpriteRenderer>().sprite = iconPlate[i];
					break;
				}
			}
		}
	}
