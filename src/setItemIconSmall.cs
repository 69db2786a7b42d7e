using UnityEngine;

public class setItemIconSmall : MonoBehaviour {
	public Sprite[] iconSmall;
	public string[] iconName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// iconSmall must line up with iconName; if no name matches, the old sprite stays.
    /// </summary>
    public void setIconS(string name){
		for(int i=0;i<iconName.Length;i++){
			if(iconName[i] == name){
				gameObject.GetComponent<SpriteRenderer>().sprite = iconSmall[i];
				break;
			}
		}
	}
}
