/*
 * Handles the BGM on and off buttons, told apart by object name. A press acts only when the shared
 * BGMbtn Animator's onoff state differs; it flips that state and sets SoundManager's BGM mute and
 * volume. Turning BGM on also plays SE 0.
 */
using UnityEngine;

public class optionBGM : MonoBehaviour {
	GameObject go;
	public SoundManager sm;
	GameObject BGMbtn;
	protected Animator OnOff;
	// Use this for initialization
	void Start () {
		go = GameObject.Find ("SoundManager");
		if(go!=null){
			sm = go.GetComponent<SoundManager>();
		}
		BGMbtn = GameObject.Find("BGMbtn");
		OnOff = BGMbtn.GetComponent<Animator>();
	}
	void OnMouseUpAsButton(){
		if(gameObject.name=="BGMon"){ 
			if(OnOff.GetBool("onoff")==false){
				OnOff.SetBool("onoff",true);
				if(sm!=null){
					sm.volumeBGM(false,1);
					sm.PlaySE(0);
				}
			}
		}else{
			if(OnOff.GetBool("onoff")==true){
				OnOff.SetBool("onoff",false);
				if(sm!=null){
					sm.volumeBGM(true,0);
				}}}}}
