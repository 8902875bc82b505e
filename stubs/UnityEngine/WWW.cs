// Stand-in for the Unity engine's WWW: reads file:// addresses and downloads http(s) addresses at once, so simulated time never outruns a download.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		bool done;
		byte[] data;
		string failure;

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					data = System.IO.File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7)));
				else using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { failure = e.Message; }
			done = true;
		}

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
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}
}
