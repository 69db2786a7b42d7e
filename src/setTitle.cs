/*
 * On the title screen, Escape opens a menu: it shows the cover child, plays an SE, requests an
 * interstitial ad and pauses time. These public callbacks either close the menu or restore time
 * and quit.
 */
using UnityEngine;

public class setTitle : MonoBehaviour {
	public bool isMenu=false;
	GameObject cover;
	public GUISkin cskin;
	// Use this for initialization
	void Start () {
		cover=gameObject.transform.FindChild("cover").gameObject;
		cover.SetActive(false);
	}
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			setMenu();
		}
	}
	void setMenu(){
		
		isMenu=true;
		cover.SetActive(true);
		SoundManager.Instance.PlaySE(1);
		GameObject.Find("AdfurikunUtility").GetComponent<AdfurikunUtility>().showIntersAd(gameObject,0);
		Time.timeScale=0;
	}
	void setMenuBack(){
		isMenu=false;
		cover.SetActive(false);
		Time.timeScale=1;
	}
	
	public void AdfurikunIntersAdClose(){
	  if(isMenu){
		setMenuBack();
	  }
	}
	public void AdfurikunIntersAdCustomClose(){
		// Time must run again first, because Invoke's delay uses scaled time and would never
		// expire at timeScale 0.
		Time.timeScale = 1;
		EffectManager.Instance.setMakeEffect(0);
		Invoke("appExit",1);
	}
	public void AdfurikunIntersAdNotDisplayed(){
		if(isMenu){
			setMenuBack();
		}
	}
	void appExit(){
		Application.Quit();
	}
}
