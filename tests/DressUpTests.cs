using UnityEngine;
using Xunit;

public class DressUpTests
{
	static void OpenDressUp ()
	{
		Play.Start ();
		Play.Do ("tap Play");
		// Goes straight from the selection screen to MakeOver, without the washing steps.
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MakeOver);
		Play.Do ("look");
	}

	[Fact]
	public void BowsFoodAndTreesDressTheCharacter ()
	{
		OpenDressUp ();
		Play.Do ("tap Tabs/Bows");
		Assert.NotNull (Play.Find ("BowsView"));
		Transform slider = Play.Find ("BowsView/Slider").transform;
		// The slider starts below -250 and reaches zero within a second of opening the tab.
		Assert.True (slider.localPosition.y < -250f);
		Play.Do ("wait 1");
		Assert.Equal (Vector3.zero, slider.localPosition);

		for (int i = 0; i < 10; i++) Play.Do ("tap Grid/" + (i % 3));
		Transform badges = Play.Find ("Badges").transform;
		Assert.Equal (10, badges.childCount);
		// With ten badges placed, a further pick keeps the count at ten and puts the newest last.
		Play.Do ("tap Grid/4");
		Assert.Equal (10, badges.childCount);
		Assert.Equal ("Bows/4", badges.GetChild (9).GetComponent<UITexture> ().mainTexture.name);
		Play.Do ("tap BowsView/Bin");
		Assert.Equal (0, badges.childCount);
		// Bow 5 is locked, so picking it opens the watch-video popup instead.
		Play.Do ("tap Grid/5");
		Assert.Equal ("MakeOver WatchVideoPopUp", Play.Panels ());
		Play.Do ("tap Cancel");

		Play.Do ("tap Tabs/Food", "tap Grid/2");
		Assert.Null (Play.Find ("BowsView"));
		Assert.Equal ("Food/2", Play.Texture ("MakeOver/Food"));
		Assert.Equal ("Food particles 2", Play.Get<ParticleRenderer> ("FoodParticles").material.name);
		// While food is placed, the other grid buttons stay off until it is dragged away or
		// binned.
		Assert.False (Play.Get<UIButton> ("Grid/1").enabled);
		Play.Do ("drag MakeOver/Food 0 100", "release MakeOver/Food");
		Assert.Null (Play.Texture ("MakeOver/Food"));
		Assert.Equal (new Vector3 (173f, -233f, 0f), Play.Find ("MakeOver/Food").transform.localPosition);
		Assert.True (Play.Get<UIButton> ("Grid/1").enabled);
		Play.Do ("tap Grid/1", "tap FoodView/Bin");
		Assert.Null (Play.Texture ("MakeOver/Food"));
		Assert.True (Play.Get<UIButton> ("Grid/1").enabled);

		Play.Do ("tap Tabs/Trees", "tap Grid/4");
		Assert.Equal ("Trees/4", Play.Texture ("MakeOver/Tree"));
		// A tree pick shows the very happy face for a little over a second, then a smile; tapping
		// the character brings it back.
		Assert.Equal ("Characters/0/Very-Happy", Play.Texture ("Character/Face"));
		Play.Do ("wait 1.1");
		Assert.Equal ("Characters/0/Smile", Play.Texture ("Character/Face"));
		Play.Do ("tap Character");
		Assert.Equal ("Characters/0/Very-Happy", Play.Texture ("Character/Face"));
		Play.Do ("tap MakeOver/Next");
		Assert.Equal ("FinalScreen", Play.Panels ());
	}

	[Fact]
	public void FirstPickOfItemThreePagesItsGridOnce ()
	{
		OpenDressUp ();
		// Item 3 is unlocked here so that picking it dresses instead of opening a popup.
		GameManager.Instance.bowsDictionary["3"].isLocked = false;
		GameManager.Instance.foodDictionary["3"].isLocked = false;
		Play.Do ("tap Tabs/Bows", "tap Grid/3");
		Transform bows = Play.Find ("BowsView/Slider/Grid").transform;
		Assert.Equal (-400f, bows.localPosition.x);
		Play.Do ("tap Grid/3");
		// A second pick of the same item leaves the grid where the first one paged it.
		Assert.Equal (-400f, bows.localPosition.x);
		Play.Do ("tap Tabs/Food", "tap Grid/3");
		Assert.Equal (-400f, Play.Find ("FoodView/Slider/Grid").transform.localPosition.x);
	}

	[Fact]
	public void WideItemsFitThePopupsByWidth ()
	{
		OpenDressUp ();
		Play.Do ("tap Tabs/Trees", "tap Grid/3");
		UITexture item = Play.Get<UITexture> ("WatchVideoPopUp/Item");
		// Tree 3 is wider than tall, so both popups keep its ratio: 90 by 62, then 290 by 200.
		Assert.Equal ((90, 62), (item.width, item.height));
		Play.Do ("tap Watch");
		item = Play.Get<UITexture> ("CongratzPopUp/Item");
		Assert.Equal ((290, 200), (item.width, item.height));
		Assert.Equal ("Tree", Play.Get<UILabel> ("CongratzPopUp/ItemName").text);
	}
}
