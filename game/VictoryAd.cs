/*
 * Shows the victory ad through AdsManager every time this object is enabled.
 */
using UnityEngine;

public class VictoryAd : MonoBehaviour {

	void OnEnable () {
        AdsManager.defaultManager.ShowVictoryAd();

    }
	

}
