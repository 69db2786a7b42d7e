/*
 * Keeps the item inventory and the item detail panel. Awake parses the database text asset into
 * descriptions and an ownership table keyed by item name, and the object survives scene loads.
 * itemGet and itemDrop change ownership, and itemBoxLoad lays owned items into the six UI boxes,
 * recording which item each box holds so box names can be turned back into item names.
 * itemPropertySet opens or closes the detail panel, and the setData methods copy ownership to and
 * from init's saveTag and saveDatas arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour {

	//____public____
	public string itemUseName = string.Empty;//使用中のアイテム名
	public string itemPropertyTextStr = string.Empty;//アイテム解説テキスト
	public string itemPropetryName = string.Empty;
	public bool isItemUse = false; //アイテム使用状態のありなし
	public bool isItemMenu = false; //アイテムメニューが開いているか
	public TextAsset database;//データベース読み込み
	public Dictionary<string,string> itemDataBase = new Dictionary<string,string>(); //英字の画像名から漢字のアイテム名，アイテム解説に置き換え
	/// <summary>
	/// Maps each box object name, ItemBox0 to ItemBox5, to its slot index 0 to 5.
	/// </summary>
	public Dictionary<string,int> itemBoxNumber = new Dictionary<string,int>();
	/// <summary>
	/// Ownership per item name. Keys come only from the database, so itemGet and itemDrop log an
	/// error for other names and setDataLoad ignores them.
	/// </summary>
	public Dictionary<string,bool> itemPoss = new Dictionary<string, bool>();
	
	//____private____
	private GameManager gameM;
	private GameObject ItemProperty;//アイテムのプロパティ画面
	private GameObject itemText;//アイテムのテキスト
	private GameObject[] itemBox = new GameObject[6];//アイテムボックスGameObjects
	/// <summary>
	/// The item name shown in each slot, written by itemBoxLoad and read back by reItenName.
	/// </summary>
	private string[] itemBoxName = new string[6];//アイテムボックスGameObject名
	private float blank_x;


	//____データベース____

	private void Awake(){
		char[] delimiterChars = { '\n' };//改行をデリミタ
		char[] delimiterChars2 = { ',' };//カンマをデリミタ
		string[] textData = database.text.Split(delimiterChars);

		for(int i=1;i<textData.Length;i++){
			if(textData[i]!=string.Empty&&textData[i].Substring(0,1)!="/"){
				string[] columns = textData[i].Split(delimiterChars2);

					itemDataBase[columns[0]] = columns[1].Replace("_","\n");
					// A repeated key overwrites itemDataBase above but makes this Add throw.
					itemPoss.Add(columns[0],false);
			}
		}
		itemBoxNumber.Add("ItemBox0",0);
		itemBoxNumber.Add("ItemBox1",1);
		itemBoxNumber.Add("ItemBox2",2);
		itemBoxNumber.Add("ItemBox3",3);
		itemBoxNumber.Add("ItemBox4",4);
		itemBoxNumber.Add("ItemBox5",5);
	
		// The object is kept across scene loads; homeBtn destroys it explicitly when returning to
		// the title.
		DontDestroyOnLoad(gameObject);		
	}

	// Use this for initialization
	void Start () {
		float scale = Screen.height / 1280f;
		blank_x = (Screen.width - 720f * scale) / 2;

		itemText = GameObject.Find("itemText");
		GUIText text = itemText.GetComponent<GUIText>();
		text.fontSize = (int)((Screen.width-blank_x*2)/17);

		ItemProperty = GameObject.Find("ItemProperty");
		// The reference is kept because GameObject.Find does not return inactive objects, so the
		// hidden panel could not be found by name.
		ItemProperty.SetActive(false);
	
		//UIのアイテムボックスのゲームオブジェクトたちをitemBoxの配列にいれてく
		itemBox[itemBoxNumber["ItemBox0"]] = gameObject.transform.FindChild("ItemBox0").gameObject;
		itemBox[itemBoxNumber["ItemBox1"]] = gameObject.transform.FindChild("ItemBox1").gameObject;
		itemBox[itemBoxNumber["ItemBox2"]] = gameObject.transform.FindChild("ItemBox2").gameObject;
		itemBox[itemBoxNumber["ItemBox3"]] = gameObject.transform.FindChild("ItemBox3").gameObject;
		itemBox[itemBoxNumber["ItemBox4"]] = gameObject.transform.FindChild("ItemBox4").gameObject;
		itemBox[itemBoxNumber["ItemBox5"]] = gameObject.transform.FindChild("ItemBox5").gameObject;
	
		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	//押したアイテムボックスのアイテム名を返す
	public string reItenName(string boxNum){
		// Throws KeyNotFoundException for any box name outside ItemBox0 to ItemBox5.
		return itemBoxName[itemBoxNumber[boxNum]]; 
	}

	/// <summary>
	/// Opening (isTrue) shows the item held in box boxname and gives every other box a drag icon
	/// via setMakeItems; closing clears the shown item. Both paths update GameManager's item flag,
	/// cover and back scroll. In a sub room, both paths also hide subClose while the panel is open.
	/// </summary>
	public void itemPropertySet(string boxname,bool isTrue){
	
		gameM.isItems = isTrue; //UIフラグ
		gameM.setCover(isTrue);//カーテン閉じまーす
		gameM.setBackScrollActive();
		//プロパティメニューのアクティブ化
		ItemProperty.SetActive(isTrue);
		isItemMenu = isTrue;//メニューが開いてるのかどうかのフラグ
		if(gameM.isSubRoom){
			GameObject.Find("sub").gameObject.transform.FindChild("subClose").renderer.enabled = !isTrue;
			GameObject.Find("sub").gameObject.transform.FindChild("subClose").GetComponent<CircleCollider2D>().enabled = !isTrue;
		}

		//メニューオープンの場合
		if(isTrue){
			//押したアイテムボックスの保存名を返す
			itemPropetryName = reItenName(boxname);
			//取り出したアイテムテキストにセット
			itemPropertyTextStr = itemDataBase[itemPropetryName];
			GUIText itmPrt = itemText.GetComponent<GUIText>();
			
			//テキストを改行処理
			string oneChar = string.Empty;
			string str = string.Empty;
			int lineChars = 0;
			// A break is added after every 14 characters of a line, and an existing newline
			// restarts the count. A 20-character text with no breaks becomes 14 characters, a
			// break, then 6.
			for(int i=0; i<itemPropertyTextStr.Length;i++){
				//1文字切り取り
				oneChar = itemPropertyTextStr.Substring(i,1);
				lineChars++;
				//1文字切り取りしてstrに格納したあとに、strに文字を格納していく
				str = str + oneChar;
				//文字が改行コードの場合
				if(oneChar == "\n"){
					lineChars = 0;
				}
				//文章が13文字超えたら改行
				if(lineChars > 13){
				str = str + "\n";
				lineChars = 0;
				}
			}
			itmPrt.text = str;
			//画像変更
			GameObject.Find("ItemName").GetComponent<setItemIconPlate>().setIconP(itemPropetryName);
			GameObject.Find("ItemIconLarge").GetComponent<setItemIconLarge>().setIconL(itemPropetryName);
		
			ItemProperty.GetComponent<Animator>().enabled = true;
			GameObject.Find("ItemProperty").GetComponent<Animator>().Play("activeOn",0,0);
			GameObject[] itemBoxes;//シーン上の全アイテムボックスを格納
			itemBoxes = GameObject.FindGameObjectsWithTag("ItemBox");
			for(int i=0;i<itemBoxes.Length;i++){
				if(boxname != itemBoxes[i].name){
					GameObject.Find(itemBoxes[i].name).GetComponent<itemSelect>().setMakeItems();
				}
			}
			// Disables the Animator a second after activeOn starts; itemCloseBtn re-enables it
			// before playing activeOff.
			Invoke("AnimeStop",1.0f);
		}else{
			itemPropertyTextStr = string.Empty;
			itemPropetryName = string.Empty;
		}
	}

	//Animatorを止める
	private void AnimeStop(){
		ItemProperty.GetComponent<Animator>().enabled = false;
	}

	/// <summary>
	/// Tapping the box whose item is already in use clears the selection. Any other box selects its
	/// own item, so tapping the same box twice toggles it.
	/// </summary>
	public void itemUseSet(string name){
		if(checkItemUsed(name)){			
		isItemUse = false; //アイテム使用してねフラグ
		itemUseName = string.Empty; //アイテム使用してねって言う時のアイテム名フラグ
		}else{
		isItemUse = true; //アイテム使用してねフラグ
		itemUseName = itemBoxName[itemBoxNumber[name]]; //アイテム使用してねって言う時のアイテム名フラグ
		}
	}

	//アイテムが使用状態かどうか知る
	public bool checkItemUsed(string name){
		// Compares item names, so this is true for the box whose stored item equals itemUseName.
		if(itemUseName == itemBoxName[itemBoxNumber[name]]) return true;
		return false;
	}
	

	//所持アイテムをアイテムボックスに並べる
	public void itemBoxLoad(){
		
		int iBox = 0;
		// All six boxes are hidden first. Owned items then fill slots from 0 upward in dictionary
		// key order, with at most six shown and any extra skipped.
		for(int i=0;i<itemBox.Length;i++){
		itemBox[i].SetActive(false);
		}
		foreach(string str in itemPoss.Keys) {
			if(iBox >= itemBox.Length) break;
			if(itemPoss[str]){
				itemBoxName[iBox] = str;
				itemBox[iBox].SetActive(true);
				(itemBox[iBox].gameObject.transform.FindChild("ItemIcon").gameObject.GetComponent<setItemIconSmall>()).setIconS(str);

			iBox++;
			}
		}
	}

	public void itemGet(string itemName){
		bool isItem = false;

		// Only whether the key exists is checked; an unknown name just logs an error and changes
		// nothing.
		if(itemPoss.TryGetValue(itemName,out isItem)){
			itemPoss[itemName] = true;
			itemBoxLoad();
			return;
		}else{
			Debug.LogError(itemName+" is Get Item name Error");
			return;
		}

	}

	public void itemDrop(string itemName, bool isTrue){
		bool isItem = false;

		if(itemPoss.TryGetValue(itemName,out isItem)){
			itemPoss[itemName] = false;
			// isTrue chooses whether the boxes refresh now, so several drops can share one
			// refresh.
			if(isTrue) itemBoxLoad();
			return;
		}else{
			Debug.LogError("Drop Item name Error is"+itemName);
			return;
		}

	}

	//所持しているアイテムかチェック
	public bool checkItemPoss(string itemName){
		bool isItem = false;
	
			// Returns false for unknown names instead of throwing.
			return itemPoss.TryGetValue(itemName,out isItem) && itemPoss[itemName];

	}

	public void itemUseRelease(){
		isItemUse = false;
		itemUseName = string.Empty;
	}

	public void setDatas(){
		// Item names take save slots from 90 upward, one per key in dictionary order. Slot 115 is
		// tagged check and set to true.
		int No = 90;
		foreach(string str in itemPoss.Keys) {
			GameObject.Find("init").GetComponent<init>().saveTag[No] = str;
			No++;
		}
		No = 115;
		GameObject.Find("init").GetComponent<init>().saveTag[No] = "check";
		GameObject.Find("init").GetComponent<init>().saveDatas[No] = true;
	}

	public void setDataLoad(){
		init saveFile = GameObject.Find("init").GetComponent<init>();
		bool isItem = false;

		for(int i=0;i<saveFile.saveTag.Length;i++){
			// Only slots whose tag is an item name are applied; all other tags are ignored.
			if(itemPoss.TryGetValue(saveFile.saveTag[i],out isItem)){
				itemPoss[saveFile.saveTag[i]] = saveFile.saveDatas[i];
			}
		}
		itemBoxLoad();
	}

	public void setDataSave(){
		init saveFile = GameObject.Find("init").GetComponent<init>();

		// An item is saved only if setDatas has already written its name into saveTag, and only
		// the first matching slot is updated.
		foreach(string str in itemPoss.Keys) {
			for(int i=0;i<saveFile.saveTag.Length;i++){
				if(str == saveFile.saveTag[i]){
				saveFile.saveDatas[i] = itemPoss[str];
			break;
				}
			}
		}
	}
}
