using System.IO;
using UnityEngine;

/// <summary>Starts the game as the example does and plays typed commands.</summary>
public static class Play
{
	/// <summary>A first launch with no saved PlayerPrefs.</summary>
	public static void Start ()
	{
		Start (Path.GetTempFileName ());
	}

	public static void Start (string prefsFile)
	{
		File.Delete (prefsFile);
		Host.Start (prefsFile);
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands) Host.Run (command);
	}

	public static GameObject Find (string path)
	{
		return GameObject.Find (path);
	}

	public static T Get<T> (string path)
	{
		return GameObject.Find (path).GetComponent<T> ();
	}

	public static string Texture (string path)
	{
		Texture texture = Get<UITexture> (path).mainTexture;
		return texture == null ? null : texture.name;
	}

	/// <summary>The open panels, top last.</summary>
	public static string Panels ()
	{
		string names = "";
		foreach (Transform panel in GameNavigationController.Instance.transform)
			if (panel.gameObject.activeSelf) names += (names == "" ? "" : " ") + panel.name;
		return names;
	}
}
