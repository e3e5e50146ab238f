/*
 * Builds fixed item catalogues for five categories and records a per-item flag in PlayerPrefs.
 * Each Get method creates and returns a new dictionary, so a caller can change its copy without
 * affecting later calls. Every entry's key is the same string as the first BaseItem constructor
 * argument, and every item uses CurrencyType.Default with a 0f value. The classes share no state,
 * so the methods can be called in any order.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider {

    /// <summary>
    /// The key joins both names with an underscore, so ("Bow", "3") writes "Bow_3". The value is
    /// the string "True", not a bool, so a reader has to compare strings. Unity keeps PlayerPrefs
    /// changes in memory until PlayerPrefs.Save runs or the application quits.
    /// </summary>
    public static void SaveDataToPrefs (string itemName, string imageName) {
        PlayerPrefs.SetString(itemName + "_" + imageName, "True");
    }

	/// <summary>
	/// Returns nine entries keyed "0" to "8". Only ids 3, 5, 6, 7 and 8 get true as the last
	/// constructor argument.
	/// </summary>
	public static Dictionary<string, BaseItem> GetBowsDictionary () {
		Dictionary<string, BaseItem> itemsDictionary = new Dictionary<string, BaseItem> ();

		// Dictionary.Add throws ArgumentException on a repeated key, so a new entry needs an
		// unused id.
		itemsDictionary.Add ("0", new BaseItem ("0", "Bow", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("1", new BaseItem ("1", "Bow", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("2", new BaseItem ("2", "Bow", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("3", new BaseItem ("3", "Bow", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("4", new BaseItem ("4", "Bow", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("5", new BaseItem ("5", "Bow", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("6", new BaseItem ("6", "Bow", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("7", new BaseItem ("7", "Bow", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("8", new BaseItem ("8", "Bow", BaseItem.CurrencyType.Default, 0f, true));

		return itemsDictionary;

	}

	/// <summary>
	/// Matches the bow table in size and flag pattern, with "Food" as the second argument. Ids 3
	/// and 5 through 8 are true.
	/// </summary>
	public static Dictionary<string, BaseItem> GetFoodDictionary () {
		Dictionary<string, BaseItem> itemsDictionary = new Dictionary<string, BaseItem> ();
		
		itemsDictionary.Add ("0", new BaseItem ("0", "Food", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("1", new BaseItem ("1", "Food", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("2", new BaseItem ("2", "Food", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("3", new BaseItem ("3", "Food", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("4", new BaseItem ("4", "Food", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("5", new BaseItem ("5", "Food", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("6", new BaseItem ("6", "Food", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("7", new BaseItem ("7", "Food", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("8", new BaseItem ("8", "Food", BaseItem.CurrencyType.Default, 0f, true));
		
		return itemsDictionary;
		
	}

	/// <summary>
	/// Holds only six entries, "0" to "5", and ids 3 and 5 are the only true ones. A caller looping
	/// over ids 0 to 8 would miss keys here.
	/// </summary>
	public static Dictionary<string, BaseItem> GetTreesDictionary () {
		Dictionary<string, BaseItem> itemsDictionary = new Dictionary<string, BaseItem> ();
		
		itemsDictionary.Add ("0", new BaseItem ("0", "Tree", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("1", new BaseItem ("1", "Tree", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("2", new BaseItem ("2", "Tree", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("3", new BaseItem ("3", "Tree", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("4", new BaseItem ("4", "Tree", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("5", new BaseItem ("5", "Tree", BaseItem.CurrencyType.Default, 0f, true));

		return itemsDictionary;
		
	}

	/// <summary>
	/// Same six-entry layout as the trees table, with "Soap" as the second argument. Ids 3 and 5
	/// are true.
	/// </summary>
	public static Dictionary<string, BaseItem> GetSoapDictionary () {
		Dictionary<string, BaseItem> itemsDictionary = new Dictionary<string, BaseItem> ();
		
		itemsDictionary.Add ("0", new BaseItem ("0", "Soap", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("1", new BaseItem ("1", "Soap", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("2", new BaseItem ("2", "Soap", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("3", new BaseItem ("3", "Soap", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("4", new BaseItem ("4", "Soap", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("5", new BaseItem ("5", "Soap", BaseItem.CurrencyType.Default, 0f, true));

		return itemsDictionary;
		
	}

	/// <summary>
	/// Uses the nine-entry layout again, with ids 3 and 5 to 8 set to true.
	/// </summary>
	public static Dictionary<string, BaseItem> GetColorsDictionary () {
		Dictionary<string, BaseItem> itemsDictionary = new Dictionary<string, BaseItem> ();
		
		itemsDictionary.Add ("0", new BaseItem ("0", "Color", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("1", new BaseItem ("1", "Color", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("2", new BaseItem ("2", "Color", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("3", new BaseItem ("3", "Color", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("4", new BaseItem ("4", "Color", BaseItem.CurrencyType.Default, 0f, false));
		itemsDictionary.Add ("5", new BaseItem ("5", "Color", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("6", new BaseItem ("6", "Color", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("7", new BaseItem ("7", "Color", BaseItem.CurrencyType.Default, 0f, true));
		itemsDictionary.Add ("8", new BaseItem ("8", "Color", BaseItem.CurrencyType.Default, 0f, true));

		return itemsDictionary;
		
	}

}
