/*
 * Runs the character selection screen. Tapping a colour entry does one of two things. If the entry
 * is unlocked in GameManager's colour catalogue, it loads that character's body-part textures from
 * Resources and plays a short happy reaction. If it is locked, it hands the entry to
 * InAppPurchases and opens the watch-video popup. The chosen number is kept in
 * GameManager.characterNumber, which every later texture load reads, and Start resets it to 0.
 * Timed steps go through Invoke: a blink loop, a one-second switch back from the very-happy face
 * to the smile, and 1.2-second stops for the feeler and foot tweens.
 */
using UnityEngine;
using KidozSDK;

public class SelectionScreenPanel : BasePanel {
	public BaseItem itemToUnlock;
	/// <summary>
	/// Slots in fixed order: 0 body, 1 left feeler, 2 right feeler, 3 face expression, 4 left foot,
	/// 5 right foot, 6 blink texture. The tween methods need slots 1, 2, 4 and 5 to have parents
	/// carrying TweenRotation and TweenScale.
	/// </summary>
	public UITexture[] characterFeatures;
	public UITexture blink;
	/// <summary>
	/// Blink overlay positions, set in Start: y -4.8 lines up with the smile face and y -2.3 with
	/// the very-happy face.
	/// </summary>
	private Vector3 smileBlink;
	private Vector3 VeryHappyBlink;
	public GameObject[] colorsList;

	void Start()
	{
		GoogleAnalytics.LogScreenView("Selection Screen");
		Singleton<GameManager>.Instance.characterNumber = 0;
		Invoke("StartBlinking", 1.0f);
		smileBlink = new Vector3(0.0f, -4.8f, 0.0f);
		VeryHappyBlink = new Vector3(0.0f, -2.3f, 0.0f);
		InitializeColorsArray();

		AdvertisementManager.Instance.HideBannerAd();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
	}

	void OnEnable()
	{
		Kidoz.loadBanner(false, Kidoz.BANNER_POSITION.TOP);
		Kidoz.loadInterstitialAd(false);
		Kidoz.addPanelToView(Kidoz.PANEL_TYPE.BOTTOM, Kidoz.HANDLE_POSITION.START);
		Kidoz.changePanelVisibility(false);
		Kidoz.loadRewardedAd(false);
	}


	public void InitializeColorsArray ()
	{
		int i = 0;
		// Position i pairs the i-th key, in dictionary enumeration order, with colorsList[i], so
		// colorsList needs at least as many entries as the dictionary, in the same order; child 0
		// of each unlocked entry is hidden.
		foreach (var key in Singleton<GameManager>.Instance.colorsDictionary.Keys)
		{
			if (! Singleton<GameManager>.Instance.colorsDictionary[key].isLocked)
			{
				colorsList[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i ++;
		}
	}

	public void OnCharacterSelection(string characterName, GameObject Obj)
	{
		itemToUnlock = Singleton<GameManager>.Instance.colorsDictionary[Obj.name];

		if (Singleton<GameManager>.Instance.colorsDictionary[Obj.name].isLocked == false)
		{
			// int.Parse throws on text that is not a whole number; for example "3" gives paths
			// such as Characters/3/Body.
			int characterNumber = int.Parse(characterName);
			Singleton<GameManager>.Instance.characterNumber = characterNumber;
			characterFeatures[0].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Body") as Texture;
			
			characterFeatures[1].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Left-feeler") as Texture;
			characterFeatures[2].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Right-feeler") as Texture;
			
			
			characterFeatures[3].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Very-Happy") as Texture;
			
			characterFeatures[4].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Left-foot") as Texture;
			characterFeatures[5].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Right-foot") as Texture;
			
			characterFeatures[6].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "BLink") as Texture;

			characterFeatures[0].MakePixelPerfect();
			characterFeatures[1].MakePixelPerfect();
			characterFeatures[2].MakePixelPerfect();
			characterFeatures[3].MakePixelPerfect();
			characterFeatures[4].MakePixelPerfect();
			characterFeatures[5].MakePixelPerfect();
			characterFeatures[6].MakePixelPerfect();
			
			// The very-happy face holds for one second before RevertExpression loads Smile for the
			// current character, and the blink overlay moves each time so it stays on the face
			// being shown.
			Invoke ("RevertExpression", 1.0f);
			StartEarMovement();
			StartFootsMovement();
			blink.transform.localPosition = VeryHappyBlink;


			// With int arguments Random.Range excludes the upper bound, so rand is 0, 1 or 2, one
			// per happy sound.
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
		}	
		else
		{
			// The popup's content comes from InAppPurchases, so the item, its name and the tapped
			// tile's texture are set before the panel is pushed.
			Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
			Singleton<InAppPurchases>.Instance.itemToUnlockText = itemToUnlock.itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = Obj.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
		}
		
	}

	void RevertExpression()
	{
		characterFeatures[3].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Smile") as Texture;
		characterFeatures[3].MakePixelPerfect();
		blink.transform.localPosition = smileBlink;
	}

	public void SwitchPanel()
	{
		EmitSelectionParticle.Instance.EmitTheParticles();
		// The one-second delay lets the particles play before the washing scene is pushed.
		Invoke ("Switch", 1.0f);


	}
	void Switch ()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WashingScene);
	}

	public void OnCharacterClick()
	{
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

		// Same reaction as a selection, but only the expression slot is reloaded, since the other
		// parts already belong to the current character.
		characterFeatures[3].mainTexture = Resources.Load("Characters/" + Singleton<GameManager>.Instance.characterNumber + "/" + "Very-Happy") as Texture;
		characterFeatures[3].MakePixelPerfect();
		Invoke ("RevertExpression", 1.0f);
		StartEarMovement();
		StartFootsMovement();
		blink.transform.localPosition = VeryHappyBlink;
	}


	/// <summary>
	/// Blink cycle: eyes closed for 0.2 s, then open for 3 s, so one blink every 3.2 s.
	/// </summary>
	void StartBlinking()
	{
		blink.gameObject.SetActive(true);
		Invoke ("OpenEyes", 0.2f);
	}

	void OpenEyes()
	{
		blink.gameObject.SetActive(false);
		Invoke("StartBlinking", 3.0f);
	}

	void StartEarMovement()
	{
		// The tweens sit on the feelers' parent objects, so swapping a texture leaves the motion
		// untouched.
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		
		Invoke ("StopEarMovement", 1.2f);

	}
	void StopEarMovement()
	{
		// Disabling the tweens stops them updating; the next PlayForward starts them again.
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenRotation>().enabled = false;
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenRotation>().enabled = false;
		
		characterFeatures[1].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		characterFeatures[2].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
	}

	void StartFootsMovement()
	{
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenRotation>().PlayForward();
		
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenScale>().PlayForward();
		
		Invoke ("StopFootsMovement", 1.2f);
		
	}
	void StopFootsMovement()
	{
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenRotation>().enabled = false;
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenRotation>().enabled = false;
		
		characterFeatures[4].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		characterFeatures[5].transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
	}

	public void CharacterRescale(GameObject charac)
	{
		charac.transform.localScale = new Vector3(1, 1, 1);
	}
	void InitializeItems()
	{
		InitializeColorsArray();
	}
}
