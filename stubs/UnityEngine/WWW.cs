// Stand-in for the Unity engine's WWW: reads file:// addresses at once and downloads http(s) addresses on a background task.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		byte[] data;
		string failure;
		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				try { data = System.IO.File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7))); }
				catch (Exception e) { failure = e.Message; }
				done = true;
			}
			else Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage response = await client.GetAsync(url))
					{
						data = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e) { failure = e.Message; }
				done = true;
			});
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get
			{
				var tex = new Texture2D(2, 2);
				if (!tex.LoadImage(bytes)) tex.Resize(8, 8);   // the engine shows a small placeholder for data that is not an image
				return tex;
			}
		}
		public void Dispose() { }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}
}
