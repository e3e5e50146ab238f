/// <summary>
/// Attach to a child camera to see all game objects between the top-left and bottom-right points, regardless of your screen's aspect ratio.
/// </summary>

using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	/// <summary>
	/// Set in Start, and LateUpdate reads it without a null check.
	/// </summary>
	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Only topLeft's active state turns the camera on or off. Nothing is done if either transform
	/// is unassigned.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if(topLeft.gameObject.activeInHierarchy)
			{
				Vector3 topLeftScreen = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 bottomRightScreen = sourceCamera.WorldToScreenPoint(bottomRight.position);
				
				// Viewport rects are normalised with the origin at bottom-left, so y comes from
				// bottomRight. On a 1000x500 screen, corners at (100,400) and (600,100) give (0.1,
				// 0.2, 0.5, 0.6).
				Rect rect = new Rect(topLeftScreen.x / Screen.width, bottomRightScreen.y / Screen.height,
				                     (bottomRightScreen.x - topLeftScreen.x) / Screen.width,
				                     (topLeftScreen.y - bottomRightScreen.y) / Screen.height);
				// With fullSize 1 and the height above, 0.6 results.
				float size = fullSize * rect.height;
				
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
