/*
 * Shows the item just unlocked, with its name and picture taken from InAppPurchases, for 5
 * seconds. It then fades the popup out and pops it from navigation one second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;
	void Start () {
		imageName.text = InAppPurchases.Instance.itemToUnlockText;
		imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect();
		// Caps the longer side at 290 and keeps the aspect ratio: a 400x600 texture gets height
		// 290 and width about 193. Square textures use the width branch.
		if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width) {
			if (InAppPurchases.Instance.itemToUnlockTexture.height > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		} else {
			if (InAppPurchases.Instance.itemToUnlockTexture.width > 290) {
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;
			}
		}
		Invoke ("HidePopup", 5.0f);
	}

	void HidePopup () {
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel", 1.0f);
	}

	void PopPanel () {
		GameNavigationController.Instance.PopMenu ();
	} 
}
