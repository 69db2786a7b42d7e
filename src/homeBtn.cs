/*
 * Home button: plays the confirm sound, fades the BGM and starts screen effect 1. After 1.5
 * seconds it loads titlemenu, destroys the manager objects by name and starts title BGM 0.
 */
using UnityEngine;

public class homeBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	void OnMouseUpAsButton(){
		SoundManager.Instance.PlaySE(2);//決定音
		SoundManager.Instance.feadOutBGM();
        EffectManager.Instance.setMakeEffect(1);

		//タイトル画面に送り返す
		Invoke("setTitle",1.5f);
	}

	private void setTitle(){
		Application.LoadLevel("titlemenu");

		//各マネージャのインスタンスけし
		Destroy(GameObject.Find("BackControl"));
		Destroy(GameObject.Find("CharaManager"));
		Destroy(GameObject.Find("GameManager"));
		Destroy(GameObject.Find("ItemManager"));
		Destroy(GameObject.Find("LineManager"));
		Destroy(GameObject.Find("MessageManager"));

		SoundManager.Instance.PlayBGM(0);//BGM起動
	}
}
