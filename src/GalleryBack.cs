/*
 * Clicking this object spawns effect 1 and loads the titlemenu scene 1.2 s later.
 */
using UnityEngine;

public class GalleryBack : MonoBehaviour {
	
	void OnMouseUpAsButton () {
		// フェードアウト
		EffectManager.Instance.setMakeEffect(1);
		// 1.2秒後に前の画面に戻る
		Invoke("setTitle", 1.2f);
	}
	
	void setTitle () {
		Application.LoadLevel("titlemenu");
	}
}
