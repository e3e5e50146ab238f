using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LaunchTests
{
	[Fact]
	public void FirstLaunchKeepsUnlocksAndALaterLaunchLocksThemAgain ()
	{
		// One prefs file is shared by both launches.
		string prefs = Path.GetTempFileName ();
		Play.Start (prefs);
		GameManager manager = GameManager.Instance;
		Assert.Equal (new[] { 9, 9, 6, 6, 9 }, new[] { manager.bowsDictionary.Count, manager.foodDictionary.Count,
			manager.treesDictionary.Count, manager.soapDictionary.Count, manager.colorsDictionary.Count });
		manager.bowsDictionary["5"].isLocked = false;
		Play.Do ("wait 2.1");
		// By 2.1 seconds the first launch has marked itself played and kept the unlock.
		Assert.Equal (1, PlayerPrefs.GetInt ("G41_played"));
		Assert.False (manager.bowsDictionary["5"].isLocked);

		// Host.Start keeps the file, so this is a later launch; items lock again between 1.8 and
		// 2.0 seconds.
		Host.Start (prefs);
		Play.Do ("wait 1.8");
		Assert.False (GameManager.Instance.bowsDictionary["5"].isLocked);
		Play.Do ("wait 0.2");
		Assert.True (GameManager.Instance.bowsDictionary["5"].isLocked);
	}

	[Fact]
	public void LaunchPlaysTheMenuMusicShowsTheMenuAndTheGestureAfterFourSeconds ()
	{
		Play.Start ();
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Equal ("menuBGSound", music.clip.name);
		Assert.Equal ("MainMenu", Play.Panels ());
		Assert.False (KidozSDK.Kidoz.bannerVisible);
		Play.Do ("wait 3.9");
		// The gesture appears at four seconds, not before.
		Assert.Null (Play.Find ("MainMenu/Gesture"));
		Play.Do ("wait 0.1");
		Assert.NotNull (Play.Find ("MainMenu/Gesture"));
	}
}
