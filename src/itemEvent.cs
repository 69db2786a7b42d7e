/*
 * Starts item-combination events. A drag icon entering this trigger records its item name. On the
 * next mouse release, Update pairs that name with the item shown in the detail panel; for a known
 * pair it closes the panel and 1.2 seconds later passes the event code to GameManager.setObjEvent.
 * A tap on this object checks the panel item alone.
 */
using UnityEngine;

public class itemEvent : MonoBehaviour {

	private ItemManager itemM;
	private GameManager gameM;
	public string triggerItem;
	private string evCode = string.Empty;

	// Use this for initialization
	void Start () {
		itemM = GameObject.Find("ItemManager").GetComponent<ItemManager>();
		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
		triggerItem = string.Empty;
	}

	// Update is called once per frame
	void Update () {
				if(Input.GetMouseButtonUp(0)){
					setEventItemsSub();
				}
	}

	//メインアイテムがすでにあるアイテムならイベント移行 解説画面からアイテム画像にタッチ時
	private void setEventItemsMain(){
		bool isRan = false;
		string mainItem = itemM.itemPropetryName;
	
		// Only item_machiboxC and item_machiboxO start an event on their own; any other panel item
		// does nothing.
		switch(mainItem){
		case "item_machiboxC":
			isRan = true;
			evCode = "itemEvent_machiboxClose_0";
			break;
		case "item_machiboxO":
			isRan = true;
			evCode = "itemEvent_machiboxOpen_0";
			break;
		}

		if(isRan){
			setClose(); //closeボタンきゅみたいアニメ
			// 1.2 seconds matches itemCloseBtn's delay, so the event starts as the panel finishes
			// closing.
			Invoke("setItemEventMap",1.2f); //mainMap用のイベントイニシャライザー
			return;
		}else{
			return;
		}

	}
	//サブアイテムがすでにあるアイテムならイベント移行 マップ上のアイテムにドラッグする時
	private void setEventItemsSub(){
		if(triggerItem != string.Empty){
		Debug.Log(triggerItem);
		bool isRan = false;
		string mainItem = itemM.itemPropetryName;
	
		switch(mainItem){
		// item_machibow paired with item_machiboxC or item_machiboxO, in either order, gives the
		// same event code.
		case     "item_machibow":
			switch(triggerItem){
			case "item_machiboxC":
				isRan = true;
				evCode = "itemEvent_machibow_X_machibox";
				break;
			case "item_machiboxO":
				isRan = true;
				evCode = "itemEvent_machibow_X_machibox";
				break;
			}
			break;
			case "item_machiboxC":
				switch(triggerItem){
				case "item_machibow":
					isRan = true;
					evCode = "itemEvent_machibow_X_machibox";
					break;
				}
				break;
		case "item_machiboxO":
			switch(triggerItem){
			case "item_machibow":
				isRan = true;
				evCode = "itemEvent_machibow_X_machibox";
				break;
			}
			break;
		}

		if(isRan){
			setClose();
			Invoke("setItemEventMap",1.2f);
		}
		}
	triggerItem = string.Empty;
	}

	void OnMouseUpAsButton(){
		//アイテムプロパティイメージが来てるか
		setEventItemsMain();
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "itemDrag"){
			triggerItem = col.GetComponent<itemDrag>().itemName;
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "itemDrag"){
			triggerItem = string.Empty;
		}
	}

	private void setClose(){
		GameObject.Find("ItemProperty").transform.FindChild("close").gameObject.GetComponent<itemCloseBtn>().setClose();//closeボタンきゅみたいアニメ
	}

	private void setItemEventMap(){
		gameM.setObjEvent(evCode);//mainMap用
	}
	//subMap用のイベント起動
	private void setItemEventSP(){
		gameM.eventSetting(evCode);//subMap用	
	}
}
