// Plain stand-in for the phone's share sheet: a share is printed as one line.
using UnityEngine;

public class NativeShare
{
	public static readonly NativeShare Instance = new NativeShare ();

	public void ShareScreenshotWithText (string text) { Engine.Print ("[share] screenshot with text: " + text); }
}
