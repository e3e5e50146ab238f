using UnityEngine;

/// <summary>
/// A screen or popup that GameNavigationController pushes; a popup leaves the panel under it shown.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public GameNavigationController.GameState state;
	public bool isPopup;
}
