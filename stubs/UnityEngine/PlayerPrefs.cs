// Stand-in for Unity's PlayerPrefs: kept in memory and written to the file that the host names
// (PlayerPrefs.file, not Unity API), so a later launch sees an earlier one's values.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string path;

		/// <summary>The host's call: loads the file, and every change is written back to it.</summary>
		public static string file {
			get { return path; }
			set {
				path = value;
				values.Clear ();
				if (path == null || !File.Exists (path)) return;
				foreach (string line in File.ReadAllLines (path)) {
					string[] parts = line.Split ('\t');
					if (parts.Length == 3) values[parts[1]] = parts[0] == "i" ? int.Parse (parts[2]) : parts[2];
				}
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }

		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }

		public static void SetInt (string key, int value) { values[key] = value; Save (); }

		public static void SetString (string key, string value) { values[key] = value; Save (); }

		public static void DeleteKey (string key) { values.Remove (key); Save (); }

		public static void Save ()
		{
			if (path == null) return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in values) lines.Add ((kv.Value is int ? "i" : "s") + "\t" + kv.Key + "\t" + kv.Value);
			File.WriteAllLines (path, lines);
		}
	}
}
