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
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
	}

	public static class Resources
	{
		static readonly string[] textTypes = { ".txt", ".json" };
		static readonly string[] imageTypes = { ".png", ".jpg" };
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			string file = textTypes.Concat(imageTypes).Select(ext => Path.Combine(Simulation.ResourcesPath, path + ext)).FirstOrDefault(File.Exists);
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
