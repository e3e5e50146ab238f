using UnityEngine;

/// <summary>
/// A paged scroll view: NextPage moves its grid one page on. Disabled, it stays where it is.
/// </summary>
public class MyScrollViewReal : MonoBehaviour
{
	public float pageWidth = 400f;

	void NextPage ()
	{
		if (enabled)
		{
			transform.localPosition = transform.localPosition - new Vector3 (pageWidth, 0f, 0f);
		}
	}
}
