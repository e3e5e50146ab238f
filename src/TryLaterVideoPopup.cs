/*
 * Fallback popup whose unlock-everything and OK buttons both close it; Start clears GameManager's
 * onUnlockCharacterClicked flag.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel {

	void Start()
	{
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked)
		{
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
	}

	public void OnUnlockEverythingClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<InAppPurchases>.Instance.purchaseEverything();
		GameNavigationController.Instance.PopMenu();

	}

	public void OnOKButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
