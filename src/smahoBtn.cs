/*
 * Opens the line view with setLine(true,false), but only when it isn't already showing and no
 * GameManager event is running. It closes the cover and turns hint mode on, and the sound played
 * depends on LineManager.cName.
 */
using UnityEngine;

public class smahoBtn : MonoBehaviour {

	private LineManager lineM;
	private GameManager gameM;

	// Use this for initialization
	void Start () {
		lineM = GameObject.Find("LineManager").GetComponent<LineManager>();
		gameM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	void OnMouseUpAsButton(){
		if(!lineM.isLine && !gameM.isEvent){
		lineM.setLine(true,false);
		gameM.setCover(true);//カーテン閉じてるのにコントロールできないように
		gameM.setHintModeOn();
		if(lineM.cName == "风动"){
			SoundManager.Instance.PlaySE(9);//スマホ起動
		}else{
			SoundManager.Instance.PlaySE(10);//スマホ起動
		}
		}

    }
}
