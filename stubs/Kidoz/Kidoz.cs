// Plain stand-in for the Kidoz ad service (banner, interstitial, panel and rewarded video). Nothing
// is shown: each ad is printed as one line. A loaded rewarded video is used up when shown, and its
// reward is handed to onRewarded.
using System;
using UnityEngine;

namespace KidozSDK
{
	public static class Kidoz
	{
		public enum BANNER_POSITION { TOP, BOTTOM }
		public enum PANEL_TYPE { TOP, BOTTOM }
		public enum HANDLE_POSITION { START, CENTER, END }

		public static bool bannerVisible { get; private set; }
		static bool rewardedLoaded;
		/// <summary>Called when a rewarded video has been watched to the end.</summary>
		public static Action onRewarded;

		public static void loadBanner (bool autoShow, BANNER_POSITION position) { Engine.Print ("[ads] banner loaded at the " + position.ToString ().ToLower ()); }

		public static void showBanner () { SetBanner (true); }

		public static void hideBanner () { SetBanner (false); }

		static void SetBanner (bool visible)
		{
			if (bannerVisible != visible) Engine.Print ("[ads] banner " + (visible ? "shown" : "hidden"));
			bannerVisible = visible;
		}

		public static void loadInterstitialAd (bool autoShow) { Engine.Print ("[ads] interstitial loaded"); }

		public static void showInterstitial () { Engine.Print ("[ads] interstitial shown"); }

		public static void addPanelToView (PANEL_TYPE type, HANDLE_POSITION position) { Engine.Print ("[ads] panel added at the " + type.ToString ().ToLower ()); }

		public static void changePanelVisibility (bool visible) { Engine.Print ("[ads] panel " + (visible ? "shown" : "hidden")); }

		public static void loadRewardedAd (bool autoShow)
		{
			rewardedLoaded = true;
			Engine.Print ("[ads] rewarded video loaded");
		}

		public static bool getIsRewardedLoaded () { return rewardedLoaded; }

		public static void showRewarded ()
		{
			if (!rewardedLoaded) return;
			rewardedLoaded = false;
			Engine.Print ("[ads] rewarded video shown");
			onRewarded?.Invoke ();
		}
	}
}
