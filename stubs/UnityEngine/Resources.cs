// Stand-in for the Unity engine's Resources: loads files under Simulation.ResourcesPath (text as TextAsset, images as Texture2D).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data;
		public TextAsset() { data = new byte[0]; }
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] textTypes = { ".txt", ".json", ".bytes", ".xml", ".csv", ".html", ".htm" };
		static readonly string[] imageTypes = { ".png", ".jpg", ".jpeg" };
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			bool text = systemTypeInstance.IsAssignableFrom(typeof(TextAsset)), image = systemTypeInstance.IsAssignableFrom(typeof(Texture2D));
			string file = (text ? textTypes : new string[0]).Concat(image ? imageTypes : new string[0])
				.Select(ext => Path.Combine(Simulation.ResourcesPath, path + ext)).FirstOrDefault(File.Exists);
			return file == null ? null : FromFile(file);
		}

		// The same file gives the same object, as the engine keeps loaded assets.
		static Object FromFile(string file)
		{
			if (cache.TryGetValue(file, out Object found) && found) return found;
			string name = Path.GetFileNameWithoutExtension(file);
			byte[] data = File.ReadAllBytes(file);
			Object result;
			if (imageTypes.Contains(Path.GetExtension(file).ToLowerInvariant()))
			{
				var tex = new Texture2D(0, 0) { name = name };
				tex.LoadImage(data);
				result = tex;
			}
			else result = new TextAsset(name, data);
			return cache[file] = result;
		}
	}
}
