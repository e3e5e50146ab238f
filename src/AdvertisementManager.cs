using UnityEngine;
using KidozSDK;

public enum eAdsLoop
{
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED,
}

/// <summary>
/// Banner, interstitial and rewarded video through Kidoz. A watched rewarded video unlocks
/// InAppPurchases.itemToUnlock.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager>
{
	/// <summary>
	/// False in the first session, true in every later one.
	/// </summary>
	public bool firstSessionPlayed;

	void Awake ()
	{
		firstSessionPlayed = PlayerPrefs.GetInt ("FIRST_SESSION_PLAYED") == 1;
		PlayerPrefs.SetInt ("FIRST_SESSION_PLAYED", 1);
		Kidoz.onRewarded = OnRewardedVideoWatched;
	}

	public void ShowBannerAd ()
	{
		Kidoz.showBanner ();
	}

	public void HideBannerAd ()
	{
		Kidoz.hideBanner ();
	}

	/// <summary>
	/// MAINMENU and GAMEOVER show an interstitial. INCENTIVIZED shows the rewarded video when one is
	/// loaded, or else the try-later popup.
	/// </summary>
	public void ShowAd (eAdsLoop adsLoop)
	{
		if (adsLoop != eAdsLoop.INCENTIVIZED)
		{
			Kidoz.showInterstitial ();
		}
		else if (Kidoz.getIsRewardedLoaded ())
		{
			Kidoz.showRewarded ();
		}
		else
		{
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.TryLaterVideoPopUp);
		}
	}

	void OnRewardedVideoWatched ()
	{
		Singleton<InAppPurchases>.Instance.itemToUnlock.isLocked = false;
		NGUITools.Broadcast ("InitializeItems");
		NGUITools.Broadcast ("RewardUser");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CongratzPopUp);
	}
}
