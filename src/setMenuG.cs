/*
 * Escape opens a pause menu: it shows the cover, plays a sound, requests an interstitial ad and
 * sets timeScale to 0. The ad's close and not-displayed callbacks resume only while isMenu is set.
 * The custom close fades the music, plays an effect and returns to the title after 1.2 seconds.
 */
using UnityEngine;

public class setMenuG : MonoBehaviour {
	
	private bool isMenu;
	private GameObject cover;

	void Awake() {
		// The cover must be active when Awake runs, since GameObject.Find skips inactive objects.
		cover = GameObject.Find ("cover");
		cover.SetActive (false);
	}

	void Start () {
	
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			setMenu();
		}
	}

	void setMenu() {
		isMenu = true;
		cover.SetActive (true);
		SoundManager.Instance.PlaySE (1);
		GameObject.Find ("AdfurikunUtility").GetComponent<AdfurikunUtility>().showIntersAd(this.gameObject, 1);
		Time.timeScale = 0;
	}
	
	void setMenuBack() {
		isMenu = false;
		cover.SetActive (false);
		Time.timeScale = 1;
	}

	public void AdfurikunIntersAdClose() {
		if (isMenu) {
			setMenuBack ();
		}
	}

	public void AdfurikunIntersAdCustomClose() {
		SoundManager.Instance.feadOutBGM();
		EffectManager.Instance.setMakeEffect(1);
		Invoke ("setTitle", 1.2f);
		// timeScale returns to 1 so the pending Invoke, which counts scaled time, can fire.
		Time.timeScale = 1;
	}

	public void AdfurikunIntersAdNotDisplayed() {
		if (isMenu) {
			setMenuBack ();
		}
	}

	void setTitle() {
		GameObject gameM = GameObject.Find ("GameManager");
		gameM.GetComponent<GameManager>().setTitleM();
	}

}
