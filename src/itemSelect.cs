/*
 * Item box behaviour. A tap toggles this box's item as the item in use and highlights it. Holding
 * for more than 0.25 seconds opens the detail panel through ItemManager. setMakeItems spawns the
 * drag icon for this box.
 */
using UnityEngine;

public class itemSelect : MonoBehaviour {

	private ItemManager itemM;
	private float itemCnt;
	public GameObject item2;
	// Use this for initialization
	void Start () {
		itemM = GameObject.Find("ItemManager").GetComponent<ItemManager>();
	}
	
	void OnMouseDown() {
		itemCnt = 0;
	}
	void OnMouseDrag() {
		itemCnt += Time.deltaTime;

	// If the panel is already open, the counter drops to -10, so about 10.25 more seconds of
	// holding are needed before a long press can fire again.
	if(itemCnt > 0.25f){
		if(!itemM.isItemMenu){
			itemM.itemPropertySet(gameObject.name,true);
			SoundManager.Instance.PlaySE(18);
			itemM.isItemUse = false;
			itemM.itemUseName = string.Empty;
			GameObject[] itemBoxes;//シーン上のアイテムボックスを格納
		//色表示の部分 どのアイテムがつかってるか判定して色かえる
			itemBoxes = GameObject.FindGameObjectsWithTag("ItemBox");//全アイテムボックス検索
			foreach(GameObject itemBox in itemBoxes) {
			
				Animator anim = itemBox.GetComponent<Animator>();
			
				anim.Play("itemNotSelectAnime");
			
			}

		}else{
			itemCnt = -10;
		}
	}
	}

	void OnMouseUpAsButton(){
	// This is skipped while the panel is open, which also stops the release after a long press
	// from toggling the selection.
	if(!itemM.isItemMenu){
		itemM.itemUseSet(gameObject.name);
			GameObject[] itemBoxes;//シーン上のアイテムボックスを格納
		itemBoxes = GameObject.FindGameObjectsWithTag("ItemBox");//全アイテムボックス検索


		foreach(GameObject itemBox in itemBoxes) {
			
			Animator anim = itemBox.GetComponent<Animator>();
			
			anim.Play("itemNotSelectAnime");
			
		}
		
		if(itemM.checkItemUsed(gameObject.name)){
		Animator anim = gameObject.GetComponent<Animator>();
		anim.Play("itemSelectAnime");
		SoundManager.Instance.PlaySE(19);
		}		
	}


	}

	//アイテムアイコン作るだけ
	public void setMakeItems(){

		GameObject iconTmp;
		iconTmp = (GameObject)Instantiate(item2);

		iconTmp.gameObject.name = gameObject.name+"_drag";

		//画像がいる
		iconTmp.GetComponent<SpriteRenderer>().sprite = gameObject.transform.FindChild("ItemIcon").GetComponent<SpriteRenderer>().sprite;

		Vector3 tmp = gameObject.transform.FindChild("ItemIcon").gameObject.transform.position;
		// The copy takes the icon's x and y, with z fixed at -9.
		tmp.z = -9.0f;
		iconTmp.gameObject.transform.position = tmp;
	}
}
