/*
 * Closes the item detail panel. It plays activeOff at once and destroys every object tagged
 * itemDrag. After 1.2 seconds it calls itemPropertySet with false, so the panel hides only once
 * the animation has run. itemEvent calls setClose directly as well.
 */
using UnityEngine;

public class itemCloseBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	void OnMouseUpAsButton(){
		setClose();
	}

	public void setClose(){
	Debug.Log ("item close");
		Animator itemPropertyAnim = GameObject.Find("ItemProperty").GetComponent<Animator>();
		itemPropertyAnim.enabled = true;
		itemPropertyAnim.Play("activeOff",0,0);

		Invoke("setItemPropertyOff",1.2f);//1.2秒待ったらsetItemPropertyOff()を実行

		GameObject[] dragIcons;//シーン上のドラッグ用アイコンを格納

	dragIcons = GameObject.FindGameObjectsWithTag("itemDrag");
	for(int i=0;i<dragIcons.Length;i++){
			Destroy(dragIcons[i]);
	}
	}

	//アイテムのアニメーションが終わった後に描画を消してメニューを落とす
	private void setItemPropertyOff(){
		ItemManager itemM = GameObject.Find("ItemManager").GetComponent<ItemManager>();
		itemM.itemPropertySet(string.Empty,false);
	}
}
