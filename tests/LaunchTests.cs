using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LaunchTests
{
	static GameManager Launch ()
	{
		Engine.Reset ();
		GameObject go = null;
		Engine.Load (() => {
			go = new GameObject ("GameManager") { tag = "GameManager" };
			go.AddComponent<GameManager> ();
		});
		return go.GetComponent<GameManager> ();
	}

	[Fact]
	public void FirstLaunchKeepsUnlocksAndALaterLaunchLocksThemAgain ()
	{
		PlayerPrefs.DeleteAll ();
		GameManager manager = Launch ();
		Assert.Equal (new[] { 9, 9, 6, 6, 9 }, new[] { manager.bowsDictionary.Count, manager.foodDictionary.Count,
			manager.treesDictionary.Count, manager.soapDictionary.Count, manager.colorsDictionary.Count });
		manager.bowsDictionary["5"].isLocked = false;
		Engine.Run (2.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("G41_played"));
		Assert.False (manager.bowsDictionary["5"].isLocked);

		manager = Launch ();
		Engine.Run (1.9f);
		Assert.False (manager.bowsDictionary["5"].isLocked);
		Engine.Run (0.2f);
		Assert.True (manager.bowsDictionary["5"].isLocked);
	}
}
