/*
 * Shows the locked item stored on the InAppPurchases singleton, for example by
 * WashingScene.soapItemClicked, and scales it to fit a 90-unit box. It offers a rewarded video,
 * the store, an unlock-all purchase or cancel. Each button closes this popup with PopMenu.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel
{
	public UITexture itemToUnlockTexture;
	
	public UILabel itemToUnloclText;

	private void Start()
	{
		itemToUnlockTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		itemToUnloclText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		itemToUnlockTexture.MakePixelPerfect();
		// MakePixelPerfect has already set the native size, so here the longer side is clamped to
		// 90 with the aspect kept. A 60x120 texture becomes 45x90 and a 120x60 texture becomes
		// 90x45. Square textures take the width branch.
		if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width)
		{
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 90)
			{
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				itemToUnlockTexture.height = 90;
			}
		}
		else if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 90)
		{
			itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
			itemToUnlockTexture.width = 90;
		}
	}

	
	public void OnWatchVideoButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}

	public void OnStoreButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
	}
	
	public void OnUnlockEverythingClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu();
	}
	
	public void OnCancelButtonClicked()
	{
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked)
		{
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		NGUITools.Broadcast("ToggleSurprizeBoxClicked");
		GameNavigationController.Instance.PopMenu();
	}
}
