using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A stack of panels, one prefab per state. Each push adds a fresh copy of the prefab, so its Start
/// runs on every visit.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu,
		PrivacyPolicy,
		RateUs,
		SelectionScene,
		WashingScene,
		MakeOver,
		FinalScreen,
		Store,
		WatchVideoPopUp,
		TryLaterVideoPopUp,
		CongratzPopUp,
		StoreCongratzPopUp,
		DailyBonusPopUp,
	}

	public BasePanel[] panels;
	private List<BasePanel> openPanels = new List<BasePanel> ();

	void Start ()
	{
		PushPanel (GameState.MainMenu);
	}

	/// <summary>
	/// Unless the new panel is a popup, the panel on top is hidden (not destroyed) under it.
	/// </summary>
	public void PushPanel (GameState state)
	{
		foreach (BasePanel prefab in panels)
		{
			if (prefab.state == state)
			{
				if (!prefab.isPopup && openPanels.Count > 0)
				{
					openPanels[openPanels.Count - 1].gameObject.SetActive (false);
				}
				openPanels.Add (NGUITools.AddChild (gameObject, prefab.gameObject).GetComponent<BasePanel> ());
				return;
			}
		}
	}

	/// <summary>
	/// Destroys the top panel and shows the one under it again.
	/// </summary>
	public void PopMenu ()
	{
		if (openPanels.Count == 0)
		{
			return;
		}
		Destroy (openPanels[openPanels.Count - 1].gameObject);
		openPanels.RemoveAt (openPanels.Count - 1);
		if (openPanels.Count > 0)
		{
			openPanels[openPanels.Count - 1].gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Destroys the panels down to and including that state's, then pushes a fresh one for it.
	/// </summary>
	public void PopMenuToState (GameState state)
	{
		while (openPanels.Exists (panel => panel.state == state))
		{
			Destroy (openPanels[openPanels.Count - 1].gameObject);
			openPanels.RemoveAt (openPanels.Count - 1);
		}
		PushPanel (state);
	}
}
