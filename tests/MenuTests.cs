using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuButtons ()
	{
		Play.Start ();
		Play.Do ("tap Sound");
		// Sound toggles the listener volume between 0 and 1 and swaps the two icons.
		Assert.Equal (0f, AudioListener.volume);
		Assert.NotNull (Play.Find ("MusicOff"));
		Assert.Null (Play.Find ("MusicOn"));
		Play.Do ("tap Sound");
		Assert.Equal (1f, AudioListener.volume);
		Assert.NotNull (Play.Find ("MusicOn"));

		Play.Do ("tap MoreGames");
		Assert.Contains ("[more apps] page shown (Default)", Engine.log);
		Play.Do ("tap PrivacyPolicy");
		Assert.Equal ("PrivacyPolicy", Play.Panels ());
		Play.Do ("tap OK");
		Assert.Equal ("MainMenu", Play.Panels ());
		Play.Do ("tap Feedback");
		Assert.Equal ("MainMenu RateUs", Play.Panels ());
		// Waiting past four seconds lets the gesture appear, so Play is seen to remove it.
		Play.Do ("tap NotNow", "wait 4", "tap Play");
		Assert.Contains (Engine.log, line => line.StartsWith ("[sound] SoundManager one shot: happy"));
		Assert.Null (Play.Find ("MainMenu/Gesture"));
		Assert.Equal ("SelectionScene", Play.Panels ());
	}

	[Fact]
	public void RateUsFillsStarsAndMailsLowRatingsOrOpensTheStore ()
	{
		Play.Start ();
		Play.Do ("tap Feedback", "tap Stars/3");
		RateScript rate = Play.Get<RateScript> ("RateUs");
		for (int i = 1; i <= 5; i++)
			Assert.Same (i <= 3 ? rate.fullStar : rate.emptyStar, Play.Get<UITexture> ("Stars/" + i).mainTexture);
		Play.Do ("tap Rate");
		// A rating of three sends a feedback mail; four opens the store page.
		Assert.Equal ("MainMenu", Play.Panels ());
		Assert.Contains ("[url] mailto:info@studio.example?subject=Deficiencies%20in%20Kids%20Game&body=Hello!%20Following%20is%20what%20I%20think%20can%20improve%20the%20game%20Kids%20Game%0ASent%20from%20Android", Engine.log);
		Play.Do ("tap Feedback", "tap Stars/4", "tap Rate");
		Assert.Contains ("[url] market://details?id=" + Constants.GAME_BUNDLE_ID, Engine.log);
	}

	[Fact]
	public void StoreAndDailyBonusClose ()
	{
		Play.Start ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
		Play.Do ("tap Close");
		Assert.Equal ("MainMenu", Play.Panels ());
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.DailyBonusPopUp);
		// The popup is pushed over the menu, so both show until Close.
		Play.Do ("look");
		Assert.Equal ("MainMenu DailyBonusPopUp", Play.Panels ());
		Play.Do ("tap Close");
		Assert.Equal ("MainMenu", Play.Panels ());
	}

	[Fact]
	public void PauseHoldsTimedStepsUntilUnpaused ()
	{
		Play.Start ();
		GameManager.Instance.PauseGame ();
		// Timed steps stand still while paused: five seconds give no gesture, four after unpausing
		// do.
		Play.Do ("wait 5");
		Assert.Null (Play.Find ("MainMenu/Gesture"));
		GameManager.Instance.UnPauseGame ();
		Play.Do ("wait 4");
		Assert.NotNull (Play.Find ("MainMenu/Gesture"));
	}

	[Fact]
	public void CareSoundReplacesTheLoopAndMuteActsOnTheMusic ()
	{
		Play.Start ();
		SoundManager sound = SoundManager.Instance;
		sound.PlaySleepingSound ();
		sound.PlayShowerApplySound ();
		// The shower sound replaces the sleeping loop on the same source.
		Assert.Equal ("showerApplySound", sound.inGameLoopAudioSource.clip.name);
		Assert.True (sound.inGameLoopAudioSource.isPlaying);
		sound.PlayMuteSound ();
		// Mute acts on the music source only; the care loop keeps playing.
		Assert.True (sound.GetComponent<AudioSource> ().mute);
		Assert.False (sound.inGameLoopAudioSource.mute);
		sound.PlayUnMuteSound ();
		Assert.False (sound.GetComponent<AudioSource> ().mute);
	}

	[Fact]
	public void ViewportFollowsItsCornersAndIsOffWhileTheTopLeftIsInactive ()
	{
		Play.Start ();
		Screen.SetResolution (800, 800, true);
		Camera.main.orthographicSize = 400f;
		Play.Find ("Viewport TopLeft").transform.position = new Vector3 (-300f, 200f, 0f);
		Play.Find ("Viewport BottomRight").transform.position = new Vector3 (100f, -200f, 0f);
		Play.Do ("look");
		Camera camera = Play.Get<Camera> ("Viewport Camera");
		// Screen 800 by 800 with size 400 spans -400..400 each way: left edge -300 gives 100/800 =
		// 0.125, bottom -200 gives 0.25, and 400 units give 0.5 for width and height.
		Assert.Equal (new Rect (0.125f, 0.25f, 0.5f, 0.5f), camera.rect);
		// The orthographic size scales with the height fraction, 0.5 here.
		Assert.Equal (384f * 0.5f, camera.orthographicSize);
		Assert.True (camera.enabled);
		Play.Find ("Viewport TopLeft").SetActive (false);
		Play.Do ("look");
		Assert.False (camera.enabled);
	}
}
