// Stand-in for the Unity engine's Resources. Load reads Resources/NAME.bytes beside the program;
// a sound, which no file holds here, is a blank placeholder clip of that name.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Resources {
		public static Object Load (string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".bytes");
			return File.Exists(file) ? new TextAsset { name = path, bytes = File.ReadAllBytes(file) } : null;
		}

		public static T Load<T> (string path) where T : Object, new()
		{
			return typeof(T) == typeof(TextAsset) ? (T) Load(path) : new T { name = path };
		}

		public static T[] FindObjectsOfTypeAll<T> () where T : Object
		{
			return GameObject.loaded.OfType<T>().ToArray();
		}
	}
}
