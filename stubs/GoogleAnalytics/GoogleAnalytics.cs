// Plain stand-in for the Google Analytics service: each hit is printed as one line.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void LogScreenView (string screen) { Engine.Print ("[analytics] screen: " + screen); }

	public static void LogEvent (string category, string action, string label, long value)
	{
		Engine.Print ("[analytics] event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
