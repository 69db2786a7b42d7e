/*
 * Holds the persistent save state as 250 parallel tag and flag slots plus a few story fields, and
 * reads and writes it as comma-separated text under Application.persistentDataPath. Slots 0-19
 * (ending, sound and gallery) live in init.txt, written by dataSaveInit and read by initDataLoad.
 * Slots from 20 up and the story fields live in saveData.txt, written by dataSaveGame and read by
 * gameDataLoad. The first instance survives scene loads and fills defaults before it reads
 * init.txt. Before a game save, GameManager, ItemManager and LineManager are asked to write their
 * state into these slots.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// データ保存、読み込みを管理するクラス.
/// </summary>
public class init : MonoBehaviour {

	/// <summary>
	/// Snapshot taken by dataSaveGame so the flags can be put back when a manager is absent.
	/// </summary>
	public bool[] saveDatas_bk=new bool[250];//エラーが起こったら戻すようのダミーデータ
	public bool[] saveDatas = new bool[250];

	/// <summary>
	/// Tag names matching saveDatas by index; the files store each tag as a line's key.
	/// </summary>
	public string[] saveTag = new string[250];

	public StreamReader te;
	public StringReader tes;
	public FileInfo aaa;

	/// <summary>
	/// EventStart "1" means resume inside the event named by EventCode; otherwise continuedBtn
	/// loads SceneRoom.
	/// </summary>
	public string EventStart=string.Empty,EventCode=string.Empty,
		SceneRoom=string.Empty;//ロードした際に再開するイベント名
	
	public string GameSinarioType=string.Empty;//シナリオ判定フラグ
	public int FavorabilityRating;
	public string cName=string.Empty;
	
	private string EventStart_bk=string.Empty,EventCode_bk=string.Empty,
		SceneRoom_bk=string.Empty;//エラーが起こったら戻すようのダミーデータ
	private int FavorabilityRating_bk;
	private string GameSinarioType_bk=string.Empty;
	private string cName_bk=string.Empty;

	public bool game_ending,sound_se,sound_bgm;

	// Use this for initialization
	void Start () {
		GameObject[] obj = GameObject.FindGameObjectsWithTag("init");
		// Another object tagged init means one already persists, so this copy is destroyed before
		// it can reset any flags.
		if (obj.Length > 1){
		  Destroy(this.gameObject);
		}else {
		    DontDestroyOnLoad(gameObject);
			for(int i=0;i<saveDatas.Length;i++){
				saveDatas[i]=false;
			}
			for(int i=0;i<saveDatas_bk.Length;i++){
				saveDatas_bk[i]=false;
			}
			//saveTag
			saveTag [0] = "game_ending";
			saveTag [1] = "sound_se";
			saveTag [2] = "sound_bgm";
			saveTag [3] = "g4icon1_1";
			saveTag [4] = "g4icon1_2";
			saveTag [5] = "g4icon1_3";
			saveTag [6] = "g4icon1_4";
			saveTag [7] = "g4icon2_1";
			saveTag [8] = "g4icon2_2";
			saveTag [9] = "g4icon2_3";
			saveTag [10] = "g4icon2_4";
			saveTag [11] = "enicon1";
			saveTag [12] = "enicon2";
			saveTag [13] = "enicon3";
			saveTag [14] = "enicon4";
			
			saveTag [15] = "yobi";
			saveTag [16] = "yobi";
			saveTag [17] = "yobi";
			saveTag [18] = "yobi";
			saveTag [19] = "yobi";
			
			// Sound defaults to on because initDataLoad can only switch these fields off, never
			// on.
			saveDatas [1] = true;
			sound_se=true;
			saveDatas [2] = true;
			sound_bgm=true;
			initDataLoad ();
		}
	}
	
	private void initDataLoad(){
		//データパス取得
		string dataPath;
		dataPath = Application.persistentDataPath + "/init.txt";
		try{
			//csvファイル読み込み
			char[] delim = {','};
			FileInfo Fi = new FileInfo(dataPath);
			StreamReader sr = new StreamReader(Fi.OpenRead());
			string line;
			int number=0;
			while((line = sr.ReadLine()) != null){
				// Skips blank lines, lines starting with "/" and section headers such as
				// "[sound]", so only tag,value lines advance number.
				if(line!=string.Empty && line.Substring(0,1)!="/" && line.Substring(0,1)!="["){
					string[] columns =line.Split(delim);//カンマで配列に分割
					//index番目の情報を取得
					saveTag[number]=columns[0];
					// Any value other than "0" counts as set.
					if(columns[1]=="0"){
						 saveDatas[number]=false;
						if(columns[0]=="sound_se"){
							sound_se=false;
						}
						if(columns[0]=="sound_bgm"){
							sound_bgm=false;
						}
					}else{
						saveDatas[number]=true;
						if(columns[0]=="game_ending"){
							game_ending=true;
						}
					}
					number++;
				}
			}
			sr.Close();
		}catch{
			dataSaveInit();
		}
	}

	/// <summary>
	/// ゲームロード
	/// </summary>
	public void setGameDatas(){
		// GameManager and ItemManager prepare their data first; the method then only tests
		// saveData.txt and, if it cannot be opened, writes new-game story fields with skip true,
		// which leaves the managers out.
		GameManager gm=GameObject.Find("GameManager").GetComponent<GameManager>();
		gm.setDatas();
		ItemManager nm=GameObject.Find("ItemManager").GetComponent<ItemManager>();
		nm.setDatas();
		string dataPath=Application.persistentDataPath + "/saveData.txt";
		try{
			FileInfo Fi = new FileInfo(dataPath);
			StreamReader sr = new StreamReader(Fi.OpenRead());
			// The file is opened only to test that it can be read; gameDataLoad reads its
			// contents.
			sr.Close();
		}catch{
			EventStart="1";
			EventCode="event01";
			FavorabilityRating=0;
			GameSinarioType="A";
			cName="风动";
			dataSaveGame(true);
			Debug.Log("first");
		}
	}
	//ゲーム
	public void gameDataLoad(){
		
		//データパス取得
		string dataPath;
		dataPath = Application.persistentDataPath + "/saveData.txt";
		//csvファイル読み込み
		char[] delim = {','};
		FileInfo Fi = new FileInfo(dataPath);
		// This open is not wrapped in try, so a missing file throws to the caller; continuedBtn
		// calls setGameDatas first, which creates the file.
		StreamReader sr = new StreamReader(Fi.OpenRead());
		string line;
		bool flg=false;
		int k=0;
		while((line = sr.ReadLine()) != null){
			if(line!=string.Empty && line.Substring(0,1)!="/" && line.Substring(0,1)!="["){
				string[] columns =line.Split(delim);//カンマで配列に分割
				flg=false;
				if(columns[0]=="FavorabilityRating"){
					FavorabilityRating=int.Parse(columns[1]);
					flg=true;
				}
				if(columns[0]=="EventStart"){
					EventStart=columns[1];
					flg=true;
				}
				if(columns[0]=="EventCode"){
					EventCode=columns[1];
					flg=true;
				}
				if(columns[0]=="SceneRoom"){
					SceneRoom=columns[1];
					flg=true;
				}
				if(columns[0]=="GameSinarioType"){
					GameSinarioType=columns[1];
					flg=true;
				}
				if(columns[0]=="cName"){
					cName=columns[1];
					flg=true;
				}
				// After a line tagged check, each later line's first column is stored as a tag
				// from slot 116 on, in file order, and its flag is left unchanged.
				if(k>0){
					saveTag[k]=columns[0];
					k++;
				}else if(flg==false){
					if(columns[0]=="check"){
						saveTag[115]="check";
						k=116;
					}else{
						//index番目の情報を取得
						for(int i=20;i<saveTag.Length;i++){
							if(saveTag[i]==columns[0] && columns[1]=="1"){
								saveDatas[i]=true;
							}
						}
					}}}
		}
		sr.Close();
	}
	
	/// <summary>
	/// 一番最初のファイル作成
	/// </summary>
	public void dataSaveInit(){
		string dataPath;
		dataPath = Application.persistentDataPath + "/init.txt";
		FileInfo Fi = new FileInfo(dataPath);
		// Delete followed by AppendText gives a fresh file each time; FileInfo.Delete does not
		// throw when the file is absent.
		Fi.Delete();//削除
		//書き込み
		StreamWriter sw = Fi.AppendText();
		// Writes three sections from slots 0, 1-2 and 3-19, each line tag,1 or tag,0, and
		// initDataLoad reads them back into the same slot order.
		int i=0;
		int j=0;
		int k=0;
		sw.WriteLine("[game_ending]");
		for (k=i;k<=j;k++) {
			if(saveDatas[k]){
				sw.WriteLine(saveTag[k]+","+1);
			}else{
				sw.WriteLine(saveTag[k]+","+0);
			}
		}
		sw.WriteLine(string.Empty);
		i=1;
		j=2;
		sw.WriteLine("[sound]");
		for (k=i;k<=j;k++) {
			if(saveDatas[k]){
				sw.WriteLine(saveTag[k]+","+1);
			}else{
				sw.WriteLine(saveTag[k]+","+0);
			}
		}
		sw.WriteLine(string.Empty);
		i=3;
		j=19;
		sw.WriteLine("[gallery]");
		for (k=i;k<=j;k++) {
			if(saveDatas[k]){
				sw.WriteLine(saveTag[k]+","+1);
			}else{
				sw.WriteLine(saveTag[k]+","+0);
			}
		}
		sw.WriteLine(string.Empty);
		sw.Flush();
		sw.Close();
	}
	
	public void dataSaveGame(bool skip){
		bool flg=false;
		int i=0;
		int j=0;
		int k=0;
		// Snapshots the flags and story fields, then has the three managers write their state; if
		// any manager is missing, the snapshot is restored, so the file gets the values from
		// before the call.
		if(!skip){
			flg=false;
			for (k=0;k<saveDatas_bk.Length;k++) {
				saveDatas_bk[k]=saveDatas[k];
			}
			EventStart_bk=EventStart;
			EventCode_bk=EventCode;
			SceneRoom_bk=SceneRoom;
			FavorabilityRating_bk=FavorabilityRating;
			GameSinarioType_bk=GameSinarioType;
			cName_bk=cName;
			
			
			
			
			GameObject go = GameObject.Find("GameManager");
			if(go!=null){
				GameManager gm = go.GetComponent<GameManager>();
				gm.setDataSave();	
			}else{
				flg=true;
			}
			GameObject go2 = GameObject.Find("ItemManager");
			if(go2!=null){
				ItemManager nm = go2.GetComponent<ItemManager>();
				nm.setDataSave();
			}else{
				flg=true;
			}
			GameObject go3 = GameObject.Find("LineManager");
			if(go3!=null){
				LineManager lm = go3.GetComponent<LineManager>();
				lm.setDataSave();
			}else{
				flg=true;
			}
			if(flg==true){
				for (k=0;k<saveDatas.Length;k++) {
					saveDatas[k]=saveDatas_bk[k];
				}
				Debug.Log ("eror");
				EventStart=EventStart_bk;
				EventCode=EventCode_bk;
				SceneRoom=SceneRoom_bk;
				FavorabilityRating=FavorabilityRating_bk;
				GameSinarioType=GameSinarioType_bk;
				cName=cName_bk;
			}
		}
		
		//データパス取得
		string dataPath;
		dataPath = Application.persistentDataPath + "/saveData.txt";
		FileInfo Fi = new FileInfo(dataPath);
		Fi.Delete();//削除
		//書き込み
		StreamWriter sw = Fi.AppendText();
		sw.WriteLine("[game_parameters]");
		sw.WriteLine("EventStart,"+EventStart);
		sw.WriteLine("EventCode,"+EventCode);
		sw.WriteLine("SceneRoom,"+SceneRoom);
		sw.WriteLine("FavorabilityRating,"+FavorabilityRating);
		sw.WriteLine("GameSinarioType,"+GameSinarioType);
		sw.WriteLine("cName,"+cName);
		sw.WriteLine(string.Empty);
		// Slots 20-89 and 90-114 are written as tag,value lines.
		i=20;
		j=89;
		sw.WriteLine("[game_mapFlag]");
		for (k=i;k<=j;k++) {
			if(saveDatas[k]){
				sw.WriteLine(saveTag[k]+","+1);
			}else{
				sw.WriteLine(saveTag[k]+","+0);
			}
		}
		sw.WriteLine(string.Empty);
		i=90;

		j=114;
		sw.WriteLine("[items]");
		for (k=i;k<=j;k++) {
			if(saveDatas[k]){
				sw.WriteLine(saveTag[k]+","+1);
			}else{
				sw.WriteLine(saveTag[k]+","+0);
			}
		}
		sw.WriteLine(string.Empty);
		i=115;
		j=249;
		// Slots 115-249 are written as bare tags, and only when set; gameDataLoad reads them after
		// the check tag.
		sw.WriteLine("[lineData]");
		for (k=i;k<=j;k++) {
			if(saveDatas[k]){
				sw.WriteLine(saveTag[k]);
			}
		}		
		sw.WriteLine(string.Empty);
		sw.Flush();
		sw.Close();
	}
	
	public void setDataReset(){
		// Clears flags from slot 20 through the slot tagged [lineData], then clears both flags and
		// tags after it. If no slot has that tag, the first loop clears every flag from 20 and the
		// second loop does nothing.
		int i=20;
		int j=saveDatas.Length;
		for (;i<j;i++) {
			saveDatas[i]=false;
			if(saveTag[i]=="[lineData]"){
				i++;
				break;
			}
		}
		for (;i<j;i++) {
			saveDatas[i]=false;
			saveTag[i]=string.Empty;
		}
	}

	public void endSave(){
		setDataReset();
		// Marks the ending as seen and copies the map's photo flags into gallery slots 3-10. Slots
		// 11-13 are set unconditionally and slot 14 comes from a map flag; the story then resets
		// to new-game values and both files are written.
		saveDatas[0]=true;
		GameManager gm=GameObject.Find("GameManager").GetComponent<GameManager>();
		if(gm.checkMapEventFlag("photoA1")){
			saveDatas[3]=true;
		}
		if(gm.checkMapEventFlag("photoA2")){
			saveDatas[4]=true;
		}
		if(gm.checkMapEventFlag("photoA3")){
			saveDatas[5]=true;
		}
		if(gm.checkMapEventFlag("photoA4")){
			saveDatas[6]=true;
		}
		if(gm.checkMapEventFlag("photoB1")){
			saveDatas[7]=true;
		}
		if(gm.checkMapEventFlag("photoB2")){
			saveDatas[8]=true;
		}
		if(gm.checkMapEventFlag("photoB3")){
			saveDatas[9]=true;
		}
		if(gm.checkMapEventFlag("photoB4")){
			saveDatas[10]=true;
		}
		saveDatas[11]=true;
		saveDatas[12]=true;
		saveDatas[13]=true;
		if(gm.checkMapEventFlag("03_scissorsGet")){
			saveDatas[14]=true;
		}
		EventStart="1";
		EventCode="event01";
		SceneRoom=string.Empty;
		FavorabilityRating=0;
		GameSinarioType="A";
		cName="风动";
		dataSaveInit();
		dataSaveGame(true);
	}
	public void overSave(){
		// The game later resumes in room05 outside any event; skip false lets the managers write
		// their state first.
		EventStart="0";
		EventCode=string.Empty;
		SceneRoom="room05";
		dataSaveGame(false);
	}
	public void saveRun(string savePoint){
		// Defaults to the current room from BackControl with no event, and SceneRoom is kept if
		// BackControl is absent. The three named save points override this: two resume inside an
		// event and one in room05.
		GameObject bc=GameObject.Find("BackControl");
		if(bc!=null){
			BackControl back=bc.GetComponent<BackControl>();
			SceneRoom=back.roomsName;
		}
		EventStart="0";
		EventCode=string.Empty;
		switch(savePoint){
		case "event04":
			EventStart="1";
			EventCode="event04";
			SceneRoom=string.Empty;
			break;
		case "event05":
			EventStart="0";
			EventCode=string.Empty;
			SceneRoom="room05";
			break;
		case "event07":
			EventStart="1";
			EventCode="event07";
			SceneRoom=string.Empty;
			break;
		}
		dataSaveGame(false);
	}
}
