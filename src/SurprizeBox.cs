/*
 * Shows a surprise-box icon that offers the first still-locked item across GameManager's
 * catalogues for a video. Start builds the combined list, stores the first locked position under
 * SBOX_ITEMS and hides the icon. If anything is locked, it schedules the icon to appear after 10
 * s, or 25 s when firstSessionPlayed is false, and the icon then shows for 20 s before shrinking
 * away. A click resumes the scan from the stored position and opens the watch-video popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour {
	int itemsToUnlockCount;
	public string[] categoriesText;
	public Texture[] categoriesTextures;
	bool surprizeBoxUsed = false;
	bool surprizeBoxClick;
	int surprizeBoxItemIndex;
	List<BaseItem> itemsToUnlock;

	void Start ()
	{
		itemsToUnlock = new List<BaseItem>();
		// Every item of GameManager's five catalogues, in the order that LockGridItems clears them.
		itemsToUnlock.AddRange(Singleton<GameManager>.Instance.bowsDictionary.Values);
		itemsToUnlock.AddRange(Singleton<GameManager>.Instance.foodDictionary.Values);
		itemsToUnlock.AddRange(Singleton<GameManager>.Instance.soapDictionary.Values);
		itemsToUnlock.AddRange(Singleton<GameManager>.Instance.treesDictionary.Values);
		itemsToUnlock.AddRange(Singleton<GameManager>.Instance.colorsDictionary.Values);
		itemsToUnlockCount = itemsToUnlock.Count;
		
		int index = 0;
		for ( ; index < itemsToUnlockCount ; index++)
		{
			if (itemsToUnlock[index].isLocked)
			{
				break;
			}
		}
		// For example, with every bow unlocked and the second food item locked, index equals the
		// bow count plus one.
		PlayerPrefs.SetInt("SBOX_ITEMS", index);
		PlayerPrefs.Save();
		
		gameObject.SetActive(false);
		if (index < itemsToUnlockCount)
		{
			
			if (surprizeBoxUsed == false)
			{
				if (AdvertisementManager.Instance.firstSessionPlayed)
				{
					Invoke ("TurnOnIcon", 10.0f);
				}
				else
				{
					Invoke ("TurnOnIcon", 25.0f);
				}
			}
		}
		else
		{
			gameObject.SetActive(false);
		}

		
	}

	void TurnOnIcon()
	{
		EmitShineParticles.Instance.EmitTheParticles();
		gameObject.SetActive(true);
		Invoke("TurnOffIcon", 20.0f);
	}

	void TurnOffIcon()
	{

		gameObject.GetComponent<TweenScale>().PlayReverse();
		Invoke ("TurnOffSurprizeBox", 1.0f);
	}

	public void OnSurprizeBoxClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		surprizeBoxClick = true;
		// Resumes from the stored position rather than 0, skipping items that were unlocked when
		// last scanned.
		int index = PlayerPrefs.GetInt("SBOX_ITEMS", 0);
		for ( ; index < itemsToUnlockCount ; index++)
		{
			if (itemsToUnlock[index].isLocked)
			{
				break;
			}
		}

		PlayerPrefs.SetInt("SBOX_ITEMS", index);
		PlayerPrefs.Save();

		if (index < itemsToUnlockCount)
		{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[index];
			// The text and texture arrays are read at the combined-list index, so each needs an
			// entry for every item.
			Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[index];
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[index];
			// One past the offered item; RewardUser stores it so the next scan starts after it.
			surprizeBoxItemIndex = index+1;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void TurnOffSurprizeBox()
	{
		surprizeBoxUsed = true;
		gameObject.SetActive(false);
	}

	public void RewardUser()
	{
		if (surprizeBoxClick)
		{
			PlayerPrefs.SetInt("SBOX_ITEMS", surprizeBoxItemIndex);
			TurnOffSurprizeBox();
		}
		
	}

	public void ToggleSurprizeBoxClicked()
	{
		if (surprizeBoxClick)
		{
			surprizeBoxClick = false;
		}
	}

}
