using Billing;
using UnityEngine;
using Xunit;

public class PickerTests
{
	[Fact]
	public void PickerShowsUnlockedColoursAndLoadsThePickedCharacter ()
	{
		Play.Start ();
		// Set to 4 beforehand to show that entering the picker resets it to 0.
		GameManager.Instance.characterNumber = 4;
		Play.Do ("tap Play");
		// Entering the picker loads a rewarded video.
		Assert.Contains ("[ads] rewarded video loaded", Engine.log);
		Assert.Equal (0, GameManager.Instance.characterNumber);
		for (int i = 0; i < 9; i++)
			Assert.Equal (i == 3 || i >= 5, Play.Find ("Colors/" + i + "/Lock") != null);

		Play.Do ("tap Colors/2");
		Assert.Equal (2, GameManager.Instance.characterNumber);
		// Picking a colour swaps every character part to that colour's textures.
		Assert.Equal ("Characters/2/Body", Play.Texture ("Character/Body"));
		Assert.Equal ("Characters/2/Right-foot", Play.Texture ("Right-foot"));
		Assert.Equal ("Characters/2/Very-Happy", Play.Texture ("Character/Face"));
		Play.Do ("wait 1");
		Assert.Equal ("Characters/2/Smile", Play.Texture ("Character/Face"));
		Play.Do ("tap Character");
		Assert.Equal ("Characters/2/Very-Happy", Play.Texture ("Character/Face"));

		Play.Do ("tap Colors/6");
		Assert.Equal ("SelectionScene WatchVideoPopUp", Play.Panels ());
		Assert.Equal ("Color", Play.Get<UILabel> ("ItemName").text);
		UITexture item = Play.Get<UITexture> ("WatchVideoPopUp/Item");
		Assert.Equal ("Characters/6/Body", item.mainTexture.name);
		// A locked colour's popup shows its body fitted to 68 by 90.
		Assert.Equal ((68, 90), (item.width, item.height));

		Play.Do ("tap Cancel", "tap Next");
		Assert.Equal ("SelectionScene", Play.Panels ());
		Play.Do ("wait 1");
		// Next opens the washing scene after a second.
		Assert.Equal ("WashingScene", Play.Panels ());
	}

	[Fact]
	public void RewardedVideoUnlocksTheItemThenTheTryLaterPopupWhenNoneIsLoaded ()
	{
		Play.Start ();
		Play.Do ("tap Play", "tap Colors/7", "tap Watch");
		Assert.Null (Play.Find ("Colors/7/Lock"));
		Assert.False (GameManager.Instance.colorsDictionary["7"].isLocked);
		Assert.Equal ("SelectionScene CongratzPopUp", Play.Panels ());
		Assert.Equal ("Color", Play.Get<UILabel> ("CongratzPopUp/ItemName").text);
		UITexture item = Play.Get<UITexture> ("CongratzPopUp/Item");
		// The same body fills the congratulation popup at 218 by 290.
		Assert.Equal ((218, 290), (item.width, item.height));
		Play.Do ("wait 5.1");
		// The popup starts fading after about five seconds and is gone within six.
		Assert.True (Play.Get<UIWidget> ("CongratzPopUp").alpha < 1f);
		Play.Do ("wait 1");
		Assert.Equal ("SelectionScene", Play.Panels ());

		Play.Do ("tap Colors/8", "tap Watch");
		// The one loaded video was used for colour 7, so watching again shows the try-later popup
		// and leaves colour 8 locked.
		Assert.Equal ("SelectionScene TryLaterVideoPopUp", Play.Panels ());
		Assert.True (GameManager.Instance.colorsDictionary["8"].isLocked);
		Play.Do ("tap OK");
		Assert.Equal ("SelectionScene", Play.Panels ());
		Play.Do ("tap Colors/8", "tap Store");
		Assert.Equal ("SelectionScene Store", Play.Panels ());
	}

	[Fact]
	public void UnlockEverythingUnpaidUnlocksNothing ()
	{
		Play.Start ();
		Play.Do ("tap Play", "tap Colors/8", "tap UnlockEverything");
		// Without payment the purchase only logs and unlocks nothing.
		Assert.Contains ("Unlock everything was not paid; nothing is unlocked", Engine.log);
		Assert.True (GameManager.Instance.colorsDictionary["8"].isLocked);
		Assert.False (InAppPurchases.Instance.EverythingUnlocked);
		Assert.Equal ("SelectionScene", Play.Panels ());
	}

	[Fact]
	public void UnlockEverythingPaidUnlocksEveryCatalogue ()
	{
		Play.Start ();
		BillingService.SetPaid (InAppPurchases.UNLOCK_EVERYTHING_ID, true);
		try {
			Play.Do ("tap Play", "tap Colors/8", "tap Store", "tap UnlockEverything");
		} finally {
			// Reset in finally so later tests, run one at a time, see the purchase unpaid.
			BillingService.SetPaid (InAppPurchases.UNLOCK_EVERYTHING_ID, false);
		}
		GameManager manager = GameManager.Instance;
		foreach (var catalogue in new[] { manager.bowsDictionary, manager.foodDictionary, manager.treesDictionary, manager.soapDictionary, manager.colorsDictionary })
			foreach (BaseItem item in catalogue.Values) Assert.False (item.isLocked);
		Assert.Null (Play.Find ("Colors/8/Lock"));
		Assert.Equal ("SelectionScene StoreCongratzPopUp", Play.Panels ());
		// The store congratulation stays until between 5.9 and 6.1 seconds.
		Play.Do ("wait 5.9");
		Assert.Equal ("SelectionScene StoreCongratzPopUp", Play.Panels ());
		Play.Do ("wait 0.2");
		Assert.Equal ("SelectionScene", Play.Panels ());

		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
		Play.Do ("look");
		UIButton buy = Play.Get<UIButton> ("Store/UnlockEverything");
		// Once bought, the store's buy button is disabled and greyed.
		Assert.False (buy.isEnabled);
		Assert.Equal ("Buy greyed", buy.GetComponent<UITexture> ().mainTexture.name);
	}
}
