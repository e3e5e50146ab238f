/*
 * Holds a shop item's price data; its locked flag is stored in PlayerPrefs under the key
 * id_itemName.
 */
using UnityEngine;

public class BaseItem {

	public string id;
	public string itemName;
	public CurrencyType currencyType;
	public float price;

	public BaseItem () {
	}

	/// <summary>
	/// id and itemName must be set first, because isLocked builds its key from them.
	/// </summary>
	public BaseItem (string id, string itemName, CurrencyType currencyType, float price, bool isLocked) {
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		this.isLocked = isLocked;
	}

	/// <summary>
	/// A missing key reads as locked. Setting true writes only while the item is still locked, so
	/// once an item is unlocked it stays unlocked.
	/// </summary>
	public bool isLocked {
		get {
			return PlayerPrefs.GetString (id + "_" + itemName, "True").CompareTo ("True") == 0;
		}
		set {
			bool wasLocked = PlayerPrefs.GetString (id + "_" + itemName, "True").CompareTo ("True") == 0;
			if (value && wasLocked) {
				PlayerPrefs.SetString (id + "_" + itemName, "True");
			} else if (!value) {
				PlayerPrefs.SetString (id + "_" + itemName, "False");
			}
		}
	}

	public enum CurrencyType {
		Default = 0,
		XP = 1,
		Coins = 2,
		Gems = 3,
	}
}
