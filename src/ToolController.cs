/*
 * Eases a tool back toward its starting local position whenever it is not pressed, moving x and y
 * a step each frame and snapping the rotation back. The start is captured in Start when
 * initial_pos_flag is set, or later by SeeToolInitialPosition.
 */
using UnityEngine;

public class ToolController : MonoBehaviour {

	internal Vector3 initialPosition;
	internal Quaternion initialRotation;
	Vector3 startPos;
	public bool initial_pos_flag=false;
	
	/// <summary>
	/// This starts as true, so the tool does not return until its first release.
	/// </summary>
	public bool isPress = true;
	
	// Use this for initialization
	void Start () {
		if(initial_pos_flag)
		{
			initialPosition = transform.localPosition;
			initialRotation= transform.localRotation;
			SetStartPosition();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!isPress) {
			// Each frame moves the tool 8% of the remaining distance, so a tool 100 units off ends
			// at 92 after one frame and about 84.6 after two. The z coordinate stays unchanged.
			transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x,startPos.x,.08f),
			                                      Mathf.Lerp(transform.localPosition.y,startPos.y,.08f), transform.localPosition.z);
			transform.localRotation = initialRotation;
		}
	}
	public void OnPress(bool isPressed)
	{
		isPress=isPressed;	
	}
	
	public void SeeToolInitialPosition()
	{
		initialPosition = transform.localPosition;
		initialRotation= transform.localRotation;
		SetStartPosition();
	}	
	
	void SetStartPosition()
	{
		startPos = initialPosition;
	}
}
