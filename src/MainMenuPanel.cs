/*
 * Main menu panel: logs its screen view, hides the banner ad and, after four seconds, reveals a
 * gesture hint that stays until Play is pressed. Its buttons push the selection, rating and
 * privacy panels or open more apps.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	public GameObject musicOn ,musicOff;
	public GameObject guesture;


	void Start () {
		GoogleAnalytics.LogScreenView ("MainMenu Screen");
		Invoke ("StartBlinking",1.0f);
        Invoke("ActiveGuesture", 4.0f);
        AdvertisementManager.Instance.HideBannerAd();
	}

    public void ActiveGuesture()
    {
        guesture.SetActive(true);
    }
	public void OnClickPrivacyPolicy()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay()
	{
		// Picks one of three happy clips evenly, because count is 0, 1 or 2.
		int count = Random.Range (0, 3);
		if (count == 0) {
			Singleton<SoundManager>.Instance.PlayHappySound ();
		} else if (count == 1) {
			Singleton<SoundManager>.Instance.PlayHappy1Sound ();
		} else {
			Singleton<SoundManager>.Instance.PlayHappy2Sound ();
		}
        guesture.SetActive(false);
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}

	public void OnClickMoreGames()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameManager.Instance.ShowMoreApps ();
	}

	public void OnClickFeedBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}

	public void SoundOnBtnCallBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Any nonzero global volume counts as on, so 0.5 becomes 0 and 0 becomes full volume 1.
		// The two icons are swapped to match.
		if (AudioListener.volume == 0f) {
			AudioListener.volume = 1;
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		} else {
			AudioListener.volume = 0;
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}
	}

}
