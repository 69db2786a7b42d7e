// Stand-in for the ad SDK's AdfurikunUtility component. There is no ad network here: each call
// logs what it would show. What an interstitial answers (AdfurikunIntersAdClose,
// AdfurikunIntersAdCustomClose or AdfurikunIntersAdNotDisplayed on the object handed in) is the
// user's choice, so the host sends it with SendMessage.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public void showWallAd(GameObject target) {
		Debug.Log("AdfurikunUtility: wall ad for " + target.name);
	}

	public void showIntersAd(GameObject target, int spot) {
		Debug.Log("AdfurikunUtility: interstitial ad " + spot + " for " + target.name);
	}
}
