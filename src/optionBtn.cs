/*
 * Plays a sound and an effect, then opens the option scene 1.2 s later.
 */
using UnityEngine;

public class optionBtn : MonoBehaviour {
	void OnMouseUpAsButton(){
		SoundManager.Instance.PlaySE(0);
		EffectManager.Instance.setMakeEffect(0);
		Invoke("goOption",1.2f);
	}
	void goOption(){
		Application.LoadLevel("option");
	}
}
