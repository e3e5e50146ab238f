/*
 * Holds game-wide state that outlives scene loads: the chosen character, item names, pause and
 * reward flags, and five item dictionaries filled from DataProvider. Awake keeps one tagged
 * GameManager and loads the dictionaries. Two seconds later it either marks the first launch in
 * PlayerPrefs or, on any later launch, deletes each item's saved key and reloads the dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager> 
{

	public Player player = null;
	public int characterNumber;
	public string bowsName;
	public string foodName;
	public string treesName;
	public bool isShowerSmile = false;
	public Vector3 bowPosition;
	public GameObject decoratedGems = null;
	public bool isRewarded = false;
	public bool onUnlockCharacterClicked = false;
	public bool isPaused = false;
	public bool isSoundPaused = false;

	public Dictionary<string, BaseItem> bowsDictionary;
	
	/* /// FOODS /// */
	
	
	public Dictionary<string, BaseItem> foodDictionary;
	
	/* /// TREES /// */ 
	
	public Dictionary<string, BaseItem> treesDictionary;
	
	/* /// Soap /// */
	
	public Dictionary<string, BaseItem> soapDictionary;
	
	public Dictionary<string, BaseItem> colorsDictionary;

	public bool isPanelFirtstTime = true;

	/* Pause the game */
	public void PauseGame()
	{
		isPaused = true;
		// A timeScale of 0 also stops physics steps and scaled-time Invoke delays, so the
		// trigger-driven progress in the tool scripts halts until UnPauseGame restores 1.
		Time.timeScale = 0f;
	}

	/* Remove the pause */
	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1f;
	}

	void Awake () 
	{
		
		// When more than one object carries the tag, this copy is destroyed. Destroy takes effect
		// only at the end of the frame, so the rest of Awake still runs on this copy.
		if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			Destroy(this.gameObject);
		}
		else{
			DontDestroyOnLoad(this.gameObject);
		}

		Singleton<GameManager>.Instance.isSoundPaused=false;
		bowsDictionary = DataProvider.GetBowsDictionary();
		foodDictionary = DataProvider.GetFoodDictionary();
		treesDictionary = DataProvider.GetTreesDictionary();
		soapDictionary = DataProvider.GetSoapDictionary();
		colorsDictionary = DataProvider.GetColorsDictionary();
		Invoke ("DelayedLocking", 2f);
	}

	void DelayedLocking()
	{
		// GetInt returns 0 when the key has never been saved, which is how the first launch is
		// detected.
		int playCheck = PlayerPrefs.GetInt ("G41_played");
		if (playCheck == 0) 
		{
			Debug.Log ("Making Playerpefs");
			PlayerPrefs.SetInt("G41_played",1);
		}
		else
		{
			LockGridItems();
			Debug.Log ("Reset done");
		}

		// Loading again here replaces the dictionaries built in Awake with ones fetched after the
		// key changes above.
		bowsDictionary = DataProvider.GetBowsDictionary();
		foodDictionary = DataProvider.GetFoodDictionary();
		treesDictionary = DataProvider.GetTreesDictionary();
		soapDictionary = DataProvider.GetSoapDictionary();
		colorsDictionary = DataProvider.GetColorsDictionary();
	}

	public void LockGridItems()
	{
			foreach(string key in Singleton<GameManager>.Instance.bowsDictionary.Keys)
			{
			// Each key is the item's id and itemName joined by an underscore, so id 3 and name
			// "Blue" give "3_Blue". Deleting a key that does not exist does nothing.
			PlayerPrefs.DeleteKey (Singleton<GameManager>.Instance.bowsDictionary [key].id+"_"+Singleton<GameManager>.Instance.bowsDictionary [key].itemName);
			}
			foreach(string key in Singleton<GameManager>.Instance.foodDictionary.Keys)
			{
				PlayerPrefs.DeleteKey (Singleton<GameManager>.Instance.foodDictionary [key].id+"_"+Singleton<GameManager>.Instance.foodDictionary [key].itemName);
			}
			
			foreach(string key in Singleton<GameManager>.Instance.soapDictionary.Keys)
			{
				PlayerPrefs.DeleteKey (Singleton<GameManager>.Instance.soapDictionary [key].id+"_"+Singleton<GameManager>.Instance.soapDictionary [key].itemName);
			}
			
			foreach(string key in Singleton<GameManager>.Instance.treesDictionary.Keys)
			{
				PlayerPrefs.DeleteKey (Singleton<GameManager>.Instance.treesDictionary [key].id+"_"+Singleton<GameManager>.Instance.treesDictionary [key].itemName);
			}

			
			foreach(string key in Singleton<GameManager>.Instance.colorsDictionary.Keys)
			{
				PlayerPrefs.DeleteKey (Singleton<GameManager>.Instance.colorsDictionary [key].id+"_"+Singleton<GameManager>.Instance.colorsDictionary [key].itemName);
			}
	}

	public void OnDestroy() 
	{
		// The flag is set only when no tagged GameManager remains, so destroying a duplicate while
		// the original still exists leaves it unchanged.
		if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1) 
		{
			GameManager.applicationIsQuitting = true;	
		}
	}

	public void ShowMoreApps(){
		if (ChartboostSDK.Chartboost.hasMoreApps(ChartboostSDK.CBLocation.Default)) {
			ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
		}
	}
}
