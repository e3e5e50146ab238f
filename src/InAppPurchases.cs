using UnityEngine;
using System.Collections.Generic;
using Billing;

/// <summary>
/// Holds the item an unlock popup offers, and buys "unlock everything" from the billing service.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases>
{
	public const string UNLOCK_EVERYTHING_ID = "unlock_everything";

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;
	public bool EverythingUnlocked = false;

	/// <summary>
	/// When paid, every item of the five catalogues is unlocked and the panels are told to show it;
	/// otherwise nothing unlocks.
	/// </summary>
	public void purchaseEverything ()
	{
		if (!BillingService.Purchase (UNLOCK_EVERYTHING_ID))
		{
			Debug.Log ("Unlock everything was not paid; nothing is unlocked");
			return;
		}
		GameManager manager = Singleton<GameManager>.Instance;
		foreach (Dictionary<string, BaseItem> catalogue in new[] { manager.bowsDictionary, manager.foodDictionary, manager.treesDictionary, manager.soapDictionary, manager.colorsDictionary })
		{
			foreach (BaseItem item in catalogue.Values)
			{
				item.isLocked = false;
			}
		}
		EverythingUnlocked = true;
		Singleton<SoundManager>.Instance.PlayIAPSucessSound ();
		NGUITools.Broadcast ("InitializeItems");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.StoreCongratzPopUp);
	}
}
