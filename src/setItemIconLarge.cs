using UnityEngine;

public class setItemIconLarge : MonoBehaviour {

	public Sprite[] iconLarge;
	public string[] iconName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Finds the sprite by item name; iconLarge must line up with iconName, and an unknown name
	/// leaves the sprite unchanged.
	/// </summary>
	public void setIconL(string name){
		for(int i=0;i<iconName.Length;i++){
			if(iconName[i] == name){
				gameObject.GetComponent<SpriteRenderer>().sprite = iconLarge[i];
				break;
			}
		}
	}

}
