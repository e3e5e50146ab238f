// Stand-in for Unity's Resources: a texture is the PNG at Resources/<path>.png beside the build,
// its size read from the file; null where there is none. Not Unity itself.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Texture> loaded = new Dictionary<string, Texture> ();

		public static T Load<T> (string path) where T : Object { return Load (path) as T; }

		public static Object Load (string path)
		{
			if (loaded.TryGetValue (path, out Texture texture)) return texture;
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file)) return null;
			byte[] png = File.ReadAllBytes (file);
			// The IHDR chunk holds the width and height as big-endian integers at bytes 16 and 20.
			texture = new Texture { name = path, width = BigEndian (png, 16), height = BigEndian (png, 20) };
			loaded[path] = texture;
			return texture;
		}

		static int BigEndian (byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
