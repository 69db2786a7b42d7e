/*
 * Stores the sound switches in init.txt through saveInit, then shows an effect and loads the title
 * menu 1.2 s later.
 */
using UnityEngine;

public class optionBackBtn : MonoBehaviour {
	void OnMouseUpAsButton(){
		SoundManager sm = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		sm.saveInit();
		EffectManager.Instance.setMakeEffect(0);
		Invoke("goTitleBack",1.2f);
	}
	void goTitleBack(){
		Application.LoadLevel("titlemenu");
	}
}
