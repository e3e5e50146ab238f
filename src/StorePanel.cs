/*
 * Drives the store popup. Each category button closes the popup, and when its category is locked
 * it loads InAppPurchases with that category's name, texture and item before starting an
 * incentivised ad. The unlock-everything button closes the popup and starts the purchase. Start
 * greys out the watch-video button of each unlocked category, and the buy button when
 * InAppPurchases reports everything unlocked. categoriesList, itemsTextures and watchVideoButtons
 * share indexes 0 to 2, one per category.
 */
using UnityEngine;
using System.Collections.Generic;


public class StorePanel : BasePanel {

	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	List<BaseItem> categoriesList;

	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	void Awake()
	{
		// Created in Awake, which runs ahead of Start's loop over it.
		categoriesList = new List<BaseItem>();
	}

	// Use this for initialization
	void Start () {
		GoogleAnalytics.LogScreenView("StoreScreen");
		for (int i = 0 ; i < categoriesList.Count ; i++)
		{
			if (categoriesList[i].isLocked == false)
			{
				// An unlocked category gets the greyed texture and a disabled button, so its video
				// offer can no longer be tapped.
				watchVideoButtons[i].mainTexture = watchButtonGreyed;
				watchVideoButtons[i].GetComponent<UIButton>().isEnabled = false;
			}

		}

		if (Singleton<InAppPurchases>.Instance.EverythingUnlocked)
		{
			buyButton.isEnabled = false;
			buyButton.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
		}
	}
	
	public void OnCategoryOneClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// The store is popped first, whether or not the category turns out to be locked.
		GameNavigationController.Instance.PopMenu();

		if (categoriesList[0].isLocked)
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Veggies Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[0];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[0];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}
	public void OnCategoryTwoClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();

		if (categoriesList[1].isLocked)
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[1];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[1];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}
	public void OnCategoryThreeClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();

		if (categoriesList[2].isLocked)
		{
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures[2];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList[2];
			AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnUnlockEverythingClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		Singleton<InAppPurchases>.Instance.purchaseEverything();

	}

	public void OnCloseButtonClicked () 
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}

	public void OnRestoreButtonClicked () {

	}
}
