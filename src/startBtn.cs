/*
 * On click, fades the BGM, plays the start sound and effect, then runs a timed chain: load start,
 * add scene and set its game data, then enable the event script. DontDestroyOnLoad keeps this
 * object alive through the load so the pending Invokes fire before its two-second destruction.
 */
using UnityEngine;

public class startBtn : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	void OnMouseUpAsButton () {
		//ばっくりボタンがタッチされたらBGMをフェードアウトさせます
		SoundManager.Instance.feadOutBGM();
		
		//シーンをロードしてもこのオブジェクトを破棄しないように登録
		DontDestroyOnLoad(gameObject);
		
		//startボタンタッチしたときの効果音。
		SoundManager.Instance.PlaySE(0);
		
		//引数に対応するエフェクトを動かす。今回はstartのエフェクト
		EffectManager.Instance.setMakeEffect(0);
		
		//1.1秒。startシーンを読み込む
		Invoke("setStart", 1.1f);
		
		//1.2秒。sceneを呼ぶ
		Invoke("setScene", 1.2f);
		
		//1.4秒。sceneが呼ばれ、生成され、BLイベントを再生させる。
		Invoke("setEvent01", 1.4f);
		
		//2秒。役目を終えたのでばっくりくんは自刃
		Destroy(gameObject, 2);
		
		// Turning off the collider stops a second click from starting another chain.
		gameObject.collider2D.enabled = false;
		
	}
	
	//次に表示させたいシーンを表示させます
	void setStart(){
		
		Application.LoadLevel("start");
		
	}

	//sceneを追加で読み込み、ゲームデータを設定する
	void setScene(){
		
		Application.LoadLevelAdditive("scene");
		
		init im = GameObject.Find("init").GetComponent<init>();
		im.setGameDatas();
		
	}		
	
	//EventSceneのsetEvent01を有効にしてイベントを開始する
	void setEvent01 () {
		
		GameObject eventScene = GameObject.Find("EventScene");
		
			eventScene.GetComponent<setEvent01>().enabled = true;
		
	}
}
