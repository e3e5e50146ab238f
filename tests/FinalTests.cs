using UnityEngine;
using Xunit;

public class FinalTests
{
	static void OpenFinalScreen ()
	{
		Play.Start ();
		Play.Do ("tap Play", "tap Colors/2");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MakeOver);
		// Two bows and tree 2 are picked, so the final screen shows two badges and that tree.
		Play.Do ("tap Tabs/Bows", "tap Grid/1", "tap Grid/2", "tap Tabs/Trees", "tap Grid/2", "tap MakeOver/Next");
	}

	[Fact]
	public void FinalScreenShowsTheDressedCharacterAndCelebrates ()
	{
		OpenFinalScreen ();
		Assert.Equal ("Characters/2/Very-Happy", Play.Texture ("Character/Face"));
		Assert.Equal ("Trees/2", Play.Texture ("FinalScreen/Tree"));
		Transform badges = Play.Find ("BadgesPlace/Badges").transform;
		Assert.Equal (2, badges.childCount);
		foreach (Transform badge in badges) {
			// Badges on the final screen can be neither dragged nor tapped.
			Assert.False (badge.GetComponent<UIDragObject> ().enabled);
			Assert.False (badge.GetComponent<BoxCollider> ().enabled);
		}
		Assert.Contains ("[particles] Confetti burst", Engine.log);
		// Interstitials from earlier screens are counted first, so only the one shown within a
		// second is checked.
		int ads = Engine.log.FindAll (line => line == "[ads] interstitial shown").Count;
		Play.Do ("wait 1");
		Assert.Equal (ads + 1, Engine.log.FindAll (line => line == "[ads] interstitial shown").Count);
		TweenRotation ear = Play.Find ("Left-feeler parent").GetComponent<TweenRotation> ();
		// The ear tween starts between 1 and 2.4 seconds after the screen opens.
		Assert.False (ear.enabled);
		Play.Do ("wait 1.4");
		Assert.True (ear.enabled);

		Play.Do ("tap Share");
		Assert.Contains (Engine.log, line => line.StartsWith ("[share] screenshot with text: Hey, Checkout"));
		Play.Do ("tap FinalScreen/MoreGames");
		Assert.Contains ("[more apps] page shown (Default)", Engine.log);
		Play.Do ("tap FinalScreen/RateUs");
		Assert.Equal ("FinalScreen RateUs", Play.Panels ());
		Play.Do ("tap NotNow");
	}

	[Fact]
	public void HomeAndCharacterLeaveTheFinalScreen ()
	{
		OpenFinalScreen ();
		Play.Do ("tap Home");
		Assert.Equal ("MainMenu", Play.Panels ());
		// Home leaves only the main menu under the navigation controller.
		Assert.Equal (1, GameNavigationController.Instance.transform.childCount);
		Play.Do ("tap Play", "tap Next", "wait 1");
		Assert.Equal ("Characters/0/Sleeping", Play.Texture ("Character/Face"));

		OpenFinalScreen ();
		Play.Do ("tap CharacterButton");
		Assert.Equal ("SelectionScene", Play.Panels ());
		Assert.Equal (2, GameNavigationController.Instance.transform.childCount);
		// Going back to the character picker resets the character to 0.
		Assert.Equal (0, GameManager.Instance.characterNumber);
	}
}
