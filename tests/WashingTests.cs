using UnityEngine;
using Xunit;

public class WashingTests
{
	static void OpenWashingScene ()
	{
		Play.Start ();
		Play.Do ("tap Play", "tap Next", "wait 1");
	}

	/// <summary>
	/// A table item counts as locked while its collider is off.
	/// </summary>
	static bool Locked (string tableItem) { return !Play.Get<BoxCollider> ("Table/" + tableItem).enabled; }

	[Fact]
	public void WashingPlaysThroughFromSleepToNext ()
	{
		OpenWashingScene ();
		Assert.Equal ("Characters/0/Sleeping", Play.Texture ("Character/Face"));
		Assert.True (SoundManager.Instance.inGameLoopAudioSource.isPlaying);
		Assert.Equal ("sleepingSound", SoundManager.Instance.inGameLoopAudioSource.clip.name);
		Assert.True (KidozSDK.Kidoz.bannerVisible);

		Play.Do ("tap Character");
		// A tap on the sleeping character stops the loop for about a second.
		Assert.False (SoundManager.Instance.inGameLoopAudioSource.isPlaying);
		Play.Do ("wait 1");
		Assert.True (SoundManager.Instance.inGameLoopAudioSource.isPlaying);
		Play.Do ("tap Character", "tap Character");
		Assert.Null (Play.Find ("Shower"));
		// The fourth tap wakes the character sad and brings the shower, with every tool still
		// locked.
		Play.Do ("tap Character");
		Assert.Equal ("Characters/0/Sad", Play.Texture ("Character/Face"));
		Assert.Null (Play.Find ("WashingScene/Gesture"));
		Assert.NotNull (Play.Find ("Shower"));
		Assert.True (Locked ("Soap") && Locked ("Shampoo") && Locked ("Tweezers"));
		Play.Do ("tap Character");
		Assert.Equal ("Characters/0/Very-Happy", Play.Texture ("Character/Face"));

		Play.Do ("press ShowerHead", "touch ShowerHead WaterDrops 300");
		Assert.NotNull (Play.Find ("Shower"));
		// 300 touches fill the bar to about 0.9; 40 more finish the shower and unlock the soap.
		Assert.InRange (Play.Get<UIProgressBar> ("ShowerProgress/Bar").value, 0.85f, 0.95f);
		Assert.True (Locked ("Soap"));
		Play.Do ("touch ShowerHead WaterDrops 40", "release ShowerHead");
		Assert.Null (Play.Find ("Shower"));
		Assert.False (Locked ("Soap"));

		Play.Do ("tap Table/Soap", "tap Grid/3");
		Assert.Equal ("WashingScene WatchVideoPopUp", Play.Panels ());
		Play.Do ("tap Cancel", "tap Grid/1");
		Assert.Equal ("Soaps/1", Play.Texture ("SoapOnScreen"));
		// 335 touches of suds clear the dirt and water and open the second shower.
		Play.Do ("press SoapOnScreen", "touch SoapOnScreen SoapSuds 335", "release SoapOnScreen");
		Assert.True (Play.Get<UITexture> ("Dirt").alpha < 0.01f && Play.Get<UITexture> ("WaterDrops").alpha < 0.01f);
		Assert.Null (Play.Find ("SoapScreen"));
		Assert.NotNull (Play.Find ("Shower2"));

		Play.Do ("press ShowerHead2", "touch ShowerHead2 WaterDrops 335", "release ShowerHead2");
		Assert.True (Play.Get<UITexture> ("SoapSuds").alpha < 0.01f);
		Assert.False (Locked ("Shampoo"));

		// Tipping the bottle gives a drop after a second; the bottle is gone a second later.
		Play.Do ("tap Table/Shampoo", "press Bottle", "touch Bottle BottleTarget", "release Bottle", "wait 1");
		Assert.NotEqual (Quaternion.identity.ToString (), Play.Find ("Bottle").transform.localRotation.ToString ());
		Assert.NotNull (Play.Find ("Drop"));
		Play.Do ("wait 1");
		Assert.Null (Play.Find ("Bottle"));
		Play.Do ("press Drop", "touch Drop ShampooSpot 150");
		// 150 touches leave the tweezers locked; 53 more finish the shampoo.
		Assert.True (Locked ("Tweezers"));
		Play.Do ("touch Drop ShampooSpot 53", "release Drop", "wait 3.1");
		// Within 3.1 seconds the lice start falling and the character blinks.
		Assert.True (Play.Get<Rigidbody> ("Louse1").useGravity);
		Assert.NotNull (Play.Find ("Character/Blink"));
		Assert.False (Locked ("Tweezers"));
		Play.Do ("tap Character", "wait 0.3");
		// A tap stops the blink within 0.3 seconds; the louse is gone a second later.
		Assert.Null (Play.Find ("Character/Blink"));
		Play.Do ("wait 1");
		Assert.Null (Play.Find ("Louse1"));

		Play.Do ("tap Table/Tweezers", "press Plucker");
		for (int i = 1; i <= 7; i++) Play.Do ("touch Plucker Twig" + i);
		// Next stays hidden until all eight twigs are plucked.
		Assert.Null (Play.Find ("WashingScene/Next"));
		Play.Do ("touch Plucker Twig8");
		Assert.Null (Play.Find ("TweezerScreen/Tweezers"));
		Assert.NotNull (Play.Find ("WashingScene/Next"));
		Play.Do ("tap Next");
		Assert.Equal ("MakeOver", Play.Panels ());
	}

	[Fact]
	public void DraggedToolGlidesBackWhenReleased ()
	{
		OpenWashingScene ();
		Play.Do ("tap Character", "tap Character", "tap Character", "tap Character", "wait 1");
		Transform head = Play.Find ("ShowerHead").transform;
		Vector3 home = head.localPosition;
		Play.Do ("press ShowerHead", "drag ShowerHead 120 -80", "wait 1");
		// While pressed, the tool follows the drag by the exact offset and stays there.
		Assert.Equal (home + new Vector3 (120f, -80f, 0f), head.localPosition);
		Play.Do ("release ShowerHead", "wait 2");
		// Once released, it glides back home within two seconds.
		Assert.True ((head.localPosition - home).sqrMagnitude < 0.01f);
	}
}
