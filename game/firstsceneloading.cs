using UnityEngine;

public class firstsceneloading : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Requests an interstitial ad as soon as this scene starts.
		AdsManager.defaultManager.ShowAdmobInterstitial ("Final Garage");
	}
}
