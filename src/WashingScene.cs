/*
 * Runs the washing panel for the chosen character. It loads that character's textures, marks which
 * grid soaps are unlocked, and plays a sleeping loop until the fourth tap wakes the character.
 * Waking freezes the idle tweens, shows the shower, and makes later taps trigger a timed happy
 * face and a feeler wiggle. EnableNextItem lets one table item be used at a time, and
 * TableItemListner reacts when that item is used. Several steps run on Invoke timers, so the order
 * of the CancelInvoke calls matters.
 */
using UnityEngine;

public class WashingScene : BasePanel
{
	private BaseItem itemToUnlock;
	/// <summary>
	/// Indexed by part: 0 body, 1 and 2 feelers, 3 face, 4 and 5 feet, 6 blink. Start fills all
	/// seven, so the array needs at least seven entries. Slot 3 is the face swapped between
	/// Sleeping, Sad, Very-Happy and Smile.
	/// </summary>
	public UITexture[] characterFeatures;
	public GameObject[] screenItems;

	public GameObject[] tableItems;
	
	public GameObject shower;
	
	public GameObject shower1;
	
	public GameObject guesture;
	
	public GameObject character;
	
	public GameObject sleepingAnimation;
	
	public GameObject soapBg;
	
	public GameObject soapOnScreen;
	
	public GameObject nextButton;
	
	public GameObject[] soapsInGrid;
	
	public GameObject blink;
	
	/// <summary>
	/// Local positions of the blink overlay: y -4.8 goes with the Sad or Smile face and y -2.3 with
	/// Very-Happy.
	/// </summary>
	private Vector3 smileBlink;
	
	private Vector3 VeryHappyBlink;

	private int characterClick;

	/// <summary>
	/// Stays false while the character sleeps; once it is set on waking, taps trigger expressions
	/// instead of being counted.
	/// </summary>
	private bool clickAble;
	
	private void Start()
	{
		GoogleAnalytics.LogScreenView("Washing Screen");
		clickAble = false;
		characterClick = 0;
		Singleton<GameManager>.Instance.isShowerSmile = false;
		smileBlink = new Vector3(0f, -4.8f, 0f);
		VeryHappyBlink = new Vector3(0f, -2.3f, 0f);
		// Each path is Characters/<characterNumber>/<part>, so character 2's body loads from
		// Characters/2/Body.
		characterFeatures[0].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Body");
		characterFeatures[1].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Left-feeler");
		characterFeatures[2].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Right-feeler");
		characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Sleeping");
		characterFeatures[4].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Left-foot");
		characterFeatures[5].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Right-foot");
		characterFeatures[6].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/BLink");
		// MakePixelPerfect resizes each widget to its new texture's native size, and every later
		// face swap repeats it.
		characterFeatures[0].MakePixelPerfect();
		characterFeatures[1].MakePixelPerfect();
		characterFeatures[2].MakePixelPerfect();
		characterFeatures[3].MakePixelPerfect();
		characterFeatures[4].MakePixelPerfect();
		characterFeatures[5].MakePixelPerfect();
		characterFeatures[6].MakePixelPerfect();
		InitializeSoapsArray();
		Singleton<SoundManager>.Instance.PlaySleepingSound();
		AdvertisementManager.Instance.ShowBannerAd();
	}
	
	/// <summary>
	/// The overlay shows for 0.2 s, then OpenEyes hides it and schedules the next blink 3 s later,
	/// so the cycle repeats until it is cancelled.
	/// </summary>
	private void StartBlinking()
	{
		blink.SetActive(true);
		Invoke("OpenEyes", 0.2f);
	}
	
	private void OpenEyes()
	{
		blink.SetActive(false);
		Invoke("StartBlinking", 3f);
	}

	/// <summary>
	/// Pairs the nth key enumerated from soapDictionary with soapsInGrid[n] and hides that slot's
	/// first child when the soap is unlocked. The grid must follow the same order and hold at least
	/// as many slots as there are keys.
	/// </summary>
	public void InitializeSoapsArray()
	{
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.soapDictionary.Keys)
		{
			if (!Singleton<GameManager>.Instance.soapDictionary[key].isLocked)
			{
				soapsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// name is the item index as text and must parse as an integer. Index 0 opens the soap picker
	/// and restarts the slide-in tween on the first child of screen item 0. Any other index, such
	/// as "2", closes that picker and shows screenItems[2]. Either way the used table item's
	/// collider is turned off.
	/// </summary>
	public void TableItemListner(string name)
	{
		Singleton<SoundManager>.Instance.PlayButton1ClickSound();
		int itemNo = int.Parse(name);
		if (name == "0")
		{
			soapBg.SetActive(true);
			tableItems[0].GetComponent<BoxCollider>().enabled = false;
			screenItems[0].SetActive(true);
			screenItems[0].transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
			screenItems[0].transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
		}
		else
		{
			soapBg.SetActive(false);
			screenItems[0].SetActive(false);
			screenItems[itemNo].SetActive(true);
			tableItems[itemNo].GetComponent<BoxCollider>().enabled = false;
		}
	}

	
	public void NextButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MakeOver);
	}
	
	/// <summary>
	/// Any name other than Shower or Shower1 first disables the collider, button and scale tween on
	/// every table item, then re-enables only the named one. Soap is item 0, Shampu item 1, and
	/// tweezer item 2, which also starts blinking after 1 s. Any other name leaves every item
	/// disabled.
	/// </summary>
	private void EnableNextItem(string itemName)
	{
		if (itemName != "Shower" && itemName != "Shower1")
		{
			foreach (GameObject tableItem in tableItems)
			{
				tableItem.GetComponent<BoxCollider>().enabled = false;
				tableItem.GetComponent<UIButton>().enabled = false;
				tableItem.GetComponent<TweenScale>().enabled = false;
			}
		}
		if (itemName == "Shower")
		{
			shower.SetActive(true);
		}
		else if (itemName == "Soap")
		{
			tableItems[0].GetComponent<BoxCollider>().enabled = true;
			tableItems[0].GetComponent<UIButton>().enabled = true;
			tableItems[0].GetComponent<TweenScale>().enabled = true;
		}
		// This chain is separate from the one above, so Shower and Soap pass through it without a
		// match.
		if (itemName == "Shower1")
		{
			shower1.SetActive(true);
		}
		else if (itemName == "Shampu")
		{
			tableItems[1].GetComponent<BoxCollider>().enabled = true;
			tableItems[1].GetComponent<UIButton>().enabled = true;
			tableItems[1].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "tweezer")
		{
			Invoke("StartBlinking", 1f);
			tableItems[2].GetComponent<BoxCollider>().enabled = true;
			tableItems[2].GetComponent<UIButton>().enabled = true;
			tableItems[2].GetComponent<TweenScale>().enabled = true;
		}
		else if (itemName == "nextButton")
		{
			nextButton.SetActive(true);
		}
	}

	/// <summary>
	/// Before waking, taps one to three raise characterClick from 0 to 3 and pause the sleeping
	/// sound for 1 s. The fourth tap sees 3 &gt; 2 and wakes the character.
	/// </summary>
	public void CharacterClick()
	{
		if (!clickAble)
		{
			if (characterClick > 2)
			{
				// Cancels every pending Invoke on this component, including a queued
				// SleepingSoundAgain, so the snoring cannot resume after waking.
				CancelInvoke();
				Singleton<SoundManager>.Instance.StopInGameLoop();
				Singleton<SoundManager>.Instance.PlayAwakingSound();
				character.GetComponent<TweenScale>().enabled = false;
				guesture.SetActive(false);
				characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Sad");
				characterFeatures[3].MakePixelPerfect();
				sleepingAnimation.SetActive(false);
				EnableNextItem("Shower");
				// The first TweenRotation and TweenScale on each feeler and foot parent drive the
				// idle motion. The second ones are left for StartEarMovement and
				// StartFootsMovement.
				characterFeatures[1].transform.parent.gameObject.GetComponents<TweenRotation>()[0].enabled = false;
				characterFeatures[2].transform.parent.gameObject.GetComponents<TweenRotation>()[0].enabled = false;
				characterFeatures[1].transform.parent.gameObject.GetComponents<TweenScale>()[0].enabled = false;
				characterFeatures[2].transform.parent.gameObject.GetComponents<TweenScale>()[0].enabled = false;
				characterFeatures[4].transform.parent.gameObject.GetComponents<TweenRotation>()[0].enabled = false;
				characterFeatures[5].transform.parent.gameObject.GetComponents<TweenRotation>()[0].enabled = false;
				characterFeatures[4].transform.parent.gameObject.GetComponents<TweenScale>()[0].enabled = false;
				characterFeatures[5].transform.parent.gameObject.GetComponents<TweenScale>()[0].enabled = false;
				clickAble = true;
			}
			else
			{
				characterClick++;
				Singleton<SoundManager>.Instance.StopInGameLoop();
				Singleton<SoundManager>.Instance.PlayDisturbingSound();
				Invoke("SleepingSoundAgain", 1f);
			}
		}
		else
		{
			// Drops any pending revert or feeler stop, so each tap restarts those timers. The blink
			// cycle runs on.
			CancelInvoke("RevertExpression");
			CancelInvoke("StopEarMovement");
			ChangeTheExpression();
			StartEarMovement();
		}
	}
	
	private void SleepingSoundAgain()
	{
		Singleton<SoundManager>.Instance.PlaySleepingSound();
	}

	/// <summary>
	/// The dictionary key is Obj.name, while soap names the texture under Soaps/. For a locked
	/// soap, the item, its name and the tapped texture are stored on InAppPurchases, where
	/// WatchVideoPopup reads them in its Start.
	/// </summary>
	public void soapItemClicked(string soap, GameObject Obj)
	{
		itemToUnlock = Singleton<GameManager>.Instance.soapDictionary[Obj.name];
		if (!Singleton<GameManager>.Instance.soapDictionary[Obj.name].isLocked)
		{
			Singleton<SoundManager>.Instance.PlayButton1ClickSound();
			soapOnScreen.SetActive(true);
			soapOnScreen.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Soaps/" + soap);
			soapOnScreen.GetComponent<UITexture>().MakePixelPerfect();
		}
		else
		{
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	
	public void ChangeTheExpression()
	{
		// With int bounds the upper bound is excluded, so rand is 0, 1 or 2, one per happy sound.
		int rand = Random.Range(0, 3);
		if (rand == 0)
		{
			Singleton<SoundManager>.Instance.PlayHappySound();
		}
		else if (rand == 1)
		{
			Singleton<SoundManager>.Instance.PlayHappy1Sound();
		}
		else
		{
			Singleton<SoundManager>.Instance.PlayHappy2Sound();
		}
		characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Very-Happy");
		characterFeatures[3].MakePixelPerfect();
		blink.transform.localPosition = VeryHappyBlink;
		Invoke("RevertExpression", 1f);
	}
	
	/// <summary>
	/// Plays the second rotation and scale tweens on both feeler parents and stops them after 1.2
	/// s. Because CharacterClick cancels a queued stop first, repeated taps extend the wiggle.
	/// </summary>
	public void StartEarMovement()
	{
		characterFeatures[1].transform.parent.gameObject.GetComponents<TweenRotation>()[1].PlayForward();
		characterFeatures[2].transform.parent.gameObject.GetComponents<TweenRotation>()[1].PlayForward();
		characterFeatures[1].transform.parent.gameObject.GetComponents<TweenScale>()[1].PlayForward();
		characterFeatures[2].transform.parent.gameObject.GetComponents<TweenScale>()[1].PlayForward();
		Invoke("StopEarMovement", 1.2f);
	}
	
	private void StopEarMovement()
	{
		characterFeatures[1].transform.parent.gameObject.GetComponents<TweenRotation>()[1].enabled = false;
		characterFeatures[2].transform.parent.gameObject.GetComponents<TweenRotation>()[1].enabled = false;
		characterFeatures[1].transform.parent.gameObject.GetComponents<TweenScale>()[1].enabled = false;
		characterFeatures[2].transform.parent.gameObject.GetComponents<TweenScale>()[1].enabled = false;
	}
	
	public void StartFootsMovement()
	{
		characterFeatures[4].transform.parent.gameObject.GetComponents<TweenRotation>()[1].PlayForward();
		characterFeatures[5].transform.parent.gameObject.GetComponents<TweenRotation>()[1].PlayForward();
		characterFeatures[4].transform.parent.gameObject.GetComponents<TweenScale>()[1].PlayForward();
		characterFeatures[5].transform.parent.gameObject.GetComponents<TweenScale>()[1].PlayForward();
		Invoke("StopFootsMovement", 1.2f);
	}
	
	private void StopFootsMovement()
	{
		characterFeatures[4].transform.parent.gameObject.GetComponents<TweenRotation>()[1].enabled = false;
		characterFeatures[5].transform.parent.gameObject.GetComponents<TweenRotation>()[1].enabled = false;
		characterFeatures[4].transform.parent.gameObject.GetComponents<TweenScale>()[1].enabled = false;
		characterFeatures[5].transform.parent.gameObject.GetComponents<TweenScale>()[1].enabled = false;
	}
	
	/// <summary>
	/// Chooses Sad or Smile by isShowerSmile, which Start resets to false. In both cases the blink
	/// returns to the smileBlink offset.
	/// </summary>
	private void RevertExpression()
	{
		if (!Singleton<GameManager>.Instance.isShowerSmile)
		{
			characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Sad");
		}
		else
		{
			characterFeatures[3].mainTexture = Resources.Load<Texture>("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/Smile");
		}
		characterFeatures[3].MakePixelPerfect();
		blink.transform.localPosition = smileBlink;
	}
	
	public void CharacterRescale(GameObject charac)
	{
		charac.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	
	private void InitializeItems()
	{
		InitializeSoapsArray();
	}
}
