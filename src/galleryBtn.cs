/*
 * Shows and enables the gallery button only when save flag 0 is set. A click plays an effect and
 * loads the gallery scene 1.2 s later.
 */
using UnityEngine;

public class galleryBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
		init im=GameObject.Find("init").GetComponent<init>();
		if(im.saveDatas[0]==true){
			gameObject.renderer.enabled=true;
			gameObject.collider2D.enabled=true;
		}else{
			gameObject.renderer.enabled=false;
			gameObject.collider2D.enabled=false;
		}
	}
	void OnMouseUpAsButton(){
		SoundManager.Instance.PlaySE(1);
		EffectManager.Instance.setMakeEffect(0);
		Invoke("setGallery",1.2f);
	}
	void setGallery(){
		Application.LoadLevel("gallery");
	}
}
