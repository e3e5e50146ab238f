/*
 * Panel whose close button plays a click sound and pops the navigation stack.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel {

	void Start () {
	
	}

	public void OnCloseButtonClicked () {
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}
