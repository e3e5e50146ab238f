/*
 * Builds the end-of-game screen from choices stored in GameManager: it loads the chosen
 * character's part textures and tree from Resources, places the bow, and takes over the decorated
 * gems object. Start also emits celebration particles, hides the banner and schedules a game-over
 * ad after one second. It sets up timers: a blink loop, and ear and foot tweens that repeat every
 * 2.4 seconds, each halted 1.2 seconds after it starts. The home and character buttons stop the
 * action sound loop and return to the main menu or character selection; other buttons open
 * sharing, rating and more apps.
 */
using UnityEngine;

public class FinalScreen : BasePanel {

	/// <summary>
	/// Index layout used below: 0 body, 1 and 2 feelers, 3 expression, 4 and 5 feet, 6 blink.
	/// Entries 1, 2, 4 and 5 must sit under parents that carry TweenRotation and TweenScale.
	/// </summary>
	public UITexture [] characterFeatures;
	public UITexture [] bodyItems;
	public UITexture blink;
	/// <summary>
	/// Local positions for the blink overlay that line up with the Smile and Very-Happy
	/// expressions; they are set in Start.
	/// </summary>
	Vector3 smileBlink;
    Vector3 VeryHappyBlink;
    public GameObject gemPlaced;


	void Start () {
		GoogleAnalytics.LogScreenView ("Final Screen");
        Invoke("ShowAd", 1.0f);
		EmitCelebrationParticle.Instance.EmitTheParticles ();
		smileBlink = new Vector3 (0, -4.8f, 0);
        VeryHappyBlink = new Vector3 (0, -2.3f, 0);

		bodyItems[0].transform.localPosition = GameManager.Instance.bowPosition;

		// Each path is Characters/<characterNumber>/<part>, so character 3 loads
		// Characters/3/Body. MakePixelPerfect below then sizes each widget to its texture.
		characterFeatures [0].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Body");
		characterFeatures [1].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Left-feeler");
		characterFeatures [2].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Right-feeler");
		characterFeatures [3].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Very-Happy");
		characterFeatures [4].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Left-foot");
		characterFeatures [5].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Right-foot");
		characterFeatures [6].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/BLink");

		characterFeatures [0].MakePixelPerfect ();
		characterFeatures [1].MakePixelPerfect ();
		characterFeatures [2].MakePixelPerfect ();
		characterFeatures [3].MakePixelPerfect ();
		characterFeatures [4].MakePixelPerfect ();
		characterFeatures [5].MakePixelPerfect ();
		characterFeatures [6].MakePixelPerfect ();
		bodyItems [1].mainTexture = Resources.Load<Texture> ("Trees/" + GameManager.Instance.treesName );
		bodyItems [1].MakePixelPerfect ();

		Invoke ("StartBlinking", 1.0f);
		InvokeRepeating ("StartEarMovement", 2.4f, 2.4f);
		InvokeRepeating ("StartFootsMovement", 2.4f, 2.4f);
		if(GameManager.Instance.decoratedGems.transform!=null)
        {
            // Moves the gem container under gemPlaced. The loop assumes the container ends up as
            // child 0, and turns off each gem's UIDragObject and BoxCollider so the gems can no
            // longer be dragged.
            GameManager.Instance.decoratedGems.transform.parent = gemPlaced.transform;
            for (int i = 0; i < gemPlaced.transform.GetChild(0).childCount; i++)
            {
                gemPlaced.transform.GetChild(0).GetChild(i).gameObject.GetComponent<UIDragObject>().enabled=false;
                gemPlaced.transform.GetChild(0).GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
        AdvertisementManager.Instance.HideBannerAd();
	}

    void ShowAd()
    {
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }
	/// <summary>
	/// Switches to the Very-Happy face and its matching blink position; one second later
	/// RevertExpression restores the Smile face.
	/// </summary>
	void ChangeTheExpression () {
        blink.transform.localPosition = VeryHappyBlink;
		characterFeatures [3].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Very-Happy");
		characterFeatures [3].MakePixelPerfect ();
		Invoke ("RevertExpression", 1.0f);
	}

	void RevertExpression () {
		characterFeatures [3].mainTexture = Resources.Load<Texture> ("Characters/" + GameManager.Instance.characterNumber + "/Smile");
		characterFeatures [3].MakePixelPerfect ();
        blink.transform.localPosition = smileBlink;
	}
		
	/// <summary>
	/// StartBlinking and OpenEyes reschedule each other: eyes shut for 0.2 seconds, then open for
	/// 3, repeating for the life of the screen.
	/// </summary>
	void StartBlinking () {
		blink.gameObject.SetActive (true);
		Invoke ("OpenEyes",0.2f);
	}

	void OpenEyes () {
		blink.gameObject.SetActive (false);
		Invoke ("StartBlinking",3.0f);
	}

	public void OnHomeButtonClicked () {
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	
    }

	public void OnCharacterButtonClicked () {
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	
    }

	public void SharingButtonClick () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Shares a screenshot together with a fixed promotional message and store link.
		NativeShare.Instance.ShareScreenshotWithText ("Hey, Checkout this awesome My Shoo game, its just amazing. \nhttps://play.google.com/store/apps/details?id=com.example.android.myshoo&hl=en");
	}

	public void RateUsClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Pushes the rating panel on top, so this screen stays beneath it.
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUs);
	}

	public void MoreGames () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameManager.Instance.ShowMoreApps ();
	}

	/// <summary>
	/// A tap plays both animations immediately, on top of the 2.4 second repeats started in Start.
	/// </summary>
	public void CharacterClick () {
		StartEarMovement ();
		StartFootsMovement ();
	}

	void StartEarMovement () {
		Singleton<SoundManager>.Instance.StopInGameLoop ();
		// Random.Range with ints excludes the max, so count is 0, 1 or 2, and each of the three
		// happy clips is equally likely.
		int count = Random.Range (0, 3);
		if (count == 0) {
			Singleton<SoundManager>.Instance.PlayHappySound ();
		} else if (count == 1) {
			Singleton<SoundManager>.Instance.PlayHappy1Sound ();
		} else {
			Singleton<SoundManager>.Instance.PlayHappy2Sound ();
		}
		characterFeatures [1].transform.parent.gameObject.GetComponent<TweenRotation> ().PlayForward ();
		characterFeatures [2].transform.parent.gameObject.GetComponent<TweenRotation> ().PlayForward ();
		characterFeatures [1].transform.parent.gameObject.GetComponent<TweenScale> ().PlayForward ();
		characterFeatures [2].transform.parent.gameObject.GetComponent<TweenScale> ().PlayForward ();
		// Halts the ear tweens after 1.2 seconds, which leaves a gap before the next 2.4 second
		// repeat.
		Invoke ("StopEarMovement", 1.2f);
	}

	void StopEarMovement () {
		// Disabling the tweens rather than reversing them halts the feelers where they are; the
		// next PlayForward enables them again.
		characterFeatures [1].transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = false;
		characterFeatures [2].transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = false;
		characterFeatures [1].transform.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
		characterFeatures [2].transform.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
	}

	void StartFootsMovement () {
		characterFeatures [4].transform.parent.gameObject.GetComponent<TweenRotation> ().PlayForward ();
		characterFeatures [5].transform.parent.gameObject.GetComponent<TweenRotation> ().PlayForward ();
		characterFeatures [4].transform.parent.gameObject.GetComponent<TweenScale> ().PlayForward ();
		characterFeatures [5].transform.parent.gameObject.GetComponent<TweenScale> ().PlayForward ();
		// The feet get the same 1.2 second stop as the ears.
		Invoke ("StopFootsMovement", 1.2f);
	}

	void StopFootsMovement () {
		characterFeatures [4].transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = false;
		characterFeatures [5].transform.parent.gameObject.GetComponent<TweenRotation> ().enabled = false;
		characterFeatures [4].transform.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
		characterFeatures [5].transform.parent.gameObject.GetComponent<TweenScale> ().enabled = false;
	}

	public void CharacterRescale (GameObject charac)
	{
		charac.transform.localScale = new Vector3 (1.0f,1.0f,1.0f);
	}

}
