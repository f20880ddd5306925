// Stand-ins for the ad services: the Unity Ads SDK (UnityEngine.Advertisements), the Heyzap SDK and
// the ad plugin that the scripts reach through AdsManager.defaultManager. They show no ad: each logs
// what it was asked, and no ad is loaded unless a test's own call says so.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("Advertisement.Initialize " + gameId);
		}

		public static void Show()
		{
			Debug.Log("Advertisement.Show");
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options)
		{
			Debug.Log("HeyzapAds.Start " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		public static void Fetch()
		{
			Debug.Log("HZInterstitialAd.Fetch");
		}

		public static void Show()
		{
			Debug.Log("HZInterstitialAd.Show");
		}
	}
}

public class AdsManager
{
	public static AdsManager defaultManager = new AdsManager();

	// Which ads are loaded: none, unless a test sets them.
	public bool admobInterstitialLoaded, unityRewardedVideoLoaded, admobRewardedVideoLoaded;

	public bool isAdmobInterstitialAvailable()
	{
		return admobInterstitialLoaded;
	}

	public bool isUnityRewardedVideoAvailable()
	{
		return unityRewardedVideoLoaded;
	}

	public bool isAdmobRewardedVideoAvailable()
	{
		return admobRewardedVideoLoaded;
	}

	public void ShowVictoryAd()
	{
		Debug.Log("AdsManager.ShowVictoryAd");
	}

	public void ShowAdmobInterstitial(string placement)
	{
		Debug.Log("AdsManager.ShowAdmobInterstitial " + placement);
	}

	public void ShowPreLevelAd()
	{
		Debug.Log("AdsManager.ShowPreLevelAd");
	}

	public void ShowQuitAd()
	{
		Debug.Log("AdsManager.ShowQuitAd");
	}
}
