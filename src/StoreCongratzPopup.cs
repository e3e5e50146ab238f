/*
 * Fades itself out five seconds after Start, then pops the navigation stack one second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {
	void Start()
	{
		Invoke ("HidePopup", 5.0f);
	}
	
	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel", 1.0f);
	}
	
	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}
