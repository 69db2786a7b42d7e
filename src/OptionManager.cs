/*
 * Syncs the option screen's BGM and SE toggle animations with the persistent SoundManager at scene
 * start, setting each Animator's onoff bool false when its sound is muted.
 */
using UnityEngine;

public class OptionManager : MonoBehaviour{
	GameObject go,BGMo,SEo;
	SoundManager sm;
	Animator BgmOnOff;
	Animator SeOnOff;
	// Use this for initialization
	void Start () {
		go = GameObject.Find ("SoundManager");
		BGMo = GameObject.Find ("BGMbtn");
		SEo = GameObject.Find ("SEbtn");
		if(go!=null && BGMo!=null && SEo!=null){
			sm = go.GetComponent<SoundManager>();
			BgmOnOff = BGMo.GetComponent<Animator>();
			SeOnOff = SEo.GetComponent<Animator>();
			if(sm.BGMsource.mute==true){
				BgmOnOff.SetBool("onoff",false);
				Debug.Log ("off");
			}
			// Only the first SE source is checked; volumeSE mutes all SE sources together, so it
			// stands for the set.
			if(sm.SEsources[0].mute==true){
				SeOnOff.SetBool("onoff",false);
				Debug.Log ("off2");
			}
		}
	}
}
