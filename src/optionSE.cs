/*
 * Handles the SE on and off buttons, identified by object name, keeping the SEbtn Animator's onoff
 * state and SoundManager's SE mute and volume in step. Turning SE on plays SE 0 as confirmation.
 */
using UnityEngine;

public class optionSE : MonoBehaviour {
	GameObject go;
	public SoundManager sm;
	GameObject SEbtn;
	protected Animator OnOff;
	// Use this for initialization
	void Start () {
		go = GameObject.Find ("SoundManager");
		if(go!=null){
			sm = go.GetComponent<SoundManager>();
		}
		SEbtn = GameObject.Find("SEbtn");
		OnOff = SEbtn.GetComponent<Animator>();
	}
	void Update () {
	}
	void OnMouseUpAsButton(){
		if(gameObject.name=="SEon"){ 
			if(OnOff.GetBool("onoff")==false){
				OnOff.SetBool("onoff",true);
				if(sm!=null){
					sm.volumeSE(false,1);
				}
				sm.PlaySE(0);
			}
		}else{
			if(OnOff.GetBool("onoff")==true){
				OnOff.SetBool("onoff",false);
				if(sm!=null){
					sm.volumeSE(true,0);
				}}}}}
