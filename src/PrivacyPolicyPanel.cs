/*
 * Shows the privacy policy panel; its OK button plays a click sound and pops the panel off the
 * navigation stack.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel {

    // ## PUBLIC METHODS ##

    void Start () {
	}
	
    public void OnOkButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
    }

}
