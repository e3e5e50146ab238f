/*
 * Drives the player from typed text. Start loads the scene that Scene.Build makes and runs one
 * frame, and Program calls it once before any Run. Run turns each line into a message to a found
 * object, a tool touch, a wait or a printout, then runs one frame. Look and Show print the open
 * panels as an indented tree.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the player and turns typed commands into what a player does. One frame runs after each
/// command.
/// </summary>
public static class Host
{
	public const string Help = "commands: tap PATH | press PATH | release PATH | drag PATH DX DY | touch TOOL TARGET [STEPS] | wait SECONDS | look | quit";

	/// <summary>A fresh start of the player; PlayerPrefs live in the file, or in memory when null.</summary>
	public static void Start (string prefsFile)
	{
		Engine.Reset ();
		PlayerPrefs.file = prefsFile;
		// Half of this 768-pixel height is 384, which is the camera's orthographicSize in
		// Scene.Build.
		Screen.SetResolution (1024, 768, true);
		Engine.Load (Scene.Build);
		Engine.Frame ();
	}

	/// <summary>Runs one typed command; false once the player quits.</summary>
	public static bool Run (string line)
	{
		// Empty entries are dropped, so "  tap   Play " gives the two words tap and Play.
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line does nothing and runs no frame.
		if (words.Length == 0) return true;
		string command = words[0];
		if (command == "quit") return false;
		try {
			switch (command) {
			case "tap": Send (words, "OnClick", null); break;
			case "press": Send (words, "OnPress", true); break;
			case "release": Send (words, "OnPress", false, false); break;
			// "drag X 10 -5" sends the delta (10, -5, 0). A missing number throws
			// IndexOutOfRangeException, which is caught below.
			case "drag": Send (words, "OnDrag", new Vector3 (Number (words[2]), Number (words[3]), 0f)); break;
			case "touch":
				GameObject tool = Find (words[1]), target = Find (words[2]);
				// STEPS defaults to 1. Both paths are looked up first, so each missing one is
				// reported.
				if (tool != null && target != null)
					Console.WriteLine ("touched for " + Engine.Touch (tool, target, words.Length > 3 ? int.Parse (words[3]) : 1) + " steps");
				break;
			case "wait": Engine.Run (Number (words[1])); break;
			case "look": Look (); break;
			default: Console.WriteLine (Help); return true;
			}
		} catch (SystemException e) when (e is IndexOutOfRangeException || e is FormatException) {
			// Too few words or an unparsable number prints the help and runs no frame. Any other
			// exception is not caught here.
			Console.WriteLine (Help);
			return true;
		}
		Engine.Frame ();
		return true;
	}

	/// <summary>
	/// Uses the invariant culture, so "0.5" parses with a dot on any locale.
	/// </summary>
	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	static GameObject Find (string path)
	{
		GameObject go = GameObject.Find (path);
		if (go == null) Console.WriteLine ("nothing shown at " + path);
		return go;
	}

	/// <summary>NGUI's events reach an object only through an enabled collider; a release reaches
	/// the object that was pressed.</summary>
	static void Send (string[] words, string message, object value, bool needsCollider = true)
	{
		GameObject go = Find (words[1]);
		if (go == null) return;
		Collider collider = go.GetComponent<Collider> ();
		// Without the collider check, as for release, the message is sent anyway.
		// DontRequireReceiver lets an object with no handler ignore it.
		if (needsCollider && (collider == null || !collider.enabled)) Console.WriteLine (words[1] + " does not respond");
		else go.SendMessage (message, value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The open panels, top last, and what the shown ones show.</summary>
	static void Look ()
	{
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource> ();
		Console.WriteLine ("music: " + (music.isPlaying ? music.clip.name : "none") + (music.mute ? " (muted)" : "") + ", volume " + AudioListener.volume
			+ ", banner " + (KidozSDK.Kidoz.bannerVisible ? "shown" : "hidden"));
		// The pushed panels are children of the navigation controller in push order, so the top
		// one prints last. A hidden one is named but not expanded.
		foreach (Transform panel in GameNavigationController.Instance.transform) {
			Console.WriteLine ("== " + panel.name + (panel.gameObject.activeSelf ? "" : " (hidden)"));
			if (panel.gameObject.activeSelf) Show (panel, "  ");
		}
	}

	static void Show (Transform parent, string indent)
	{
		foreach (Transform t in parent) {
			// An inactive child is skipped together with its whole subtree.
			if (!t.gameObject.activeSelf) continue;
			string what = "";
			UITexture texture = t.GetComponent<UITexture> ();
			if (texture != null && texture.mainTexture != null) what += " " + texture.mainTexture.name + " " + texture.width + "x" + texture.height;
			// Alpha is shown only when it is not 1; for example, 0.333 prints as 0.33.
			if (texture != null && texture.alpha != 1f) what += " alpha " + texture.alpha.ToString ("0.##", CultureInfo.InvariantCulture);
			UILabel label = t.GetComponent<UILabel> ();
			if (label != null) what += " \"" + label.text + "\"";
			UIProgressBar bar = t.GetComponent<UIProgressBar> ();
			// A value of 0.456 prints as 46%.
			if (bar != null) what += " " + Mathf.RoundToInt (bar.value * 100) + "%";
			UIButton button = t.GetComponent<UIButton> ();
			Collider collider = t.GetComponent<Collider> ();
			// [tap] needs an enabled UIButton that reports isEnabled and an enabled collider. A
			// disabled collider shows [off], and an enabled collider without a working button
			// shows nothing.
			if (collider != null) what += button != null && button.enabled && button.isEnabled && collider.enabled ? " [tap]" : !collider.enabled ? " [off]" : "";
			Console.WriteLine (indent + t.name + (what == "" ? "" : ":" + what));
			Show (t, indent + "  ");
		}
	}
}
