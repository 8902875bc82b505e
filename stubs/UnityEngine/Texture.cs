// Stand-in for the Unity engine's textures: sizes, pixels kept in memory, PNG/JPEG headers read and EncodeToPNG writing a real PNG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5 }
	public enum FilterMode { Point = 0 }
	public enum TextureWrapMode { Clamp = 1 }

	public class Texture : Object
	{
		internal int w, h;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { w = width; h = height; }
		/// <summary>
		/// The format and mipmap arguments are ignored in this stub; Unity creates the texture in
		/// that format, with mipmaps when asked.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		Color[] Pixels { get { return pixels = pixels ?? new Color[w * h]; } }
		public Color GetPixel(int x, int y) { return Pixels[Mathf.Clamp(y, 0, h - 1) * w + Mathf.Clamp(x, 0, w - 1)]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) Pixels[y * w + x] = color; }
		/// <summary>
		/// Apply does nothing in this stub; in Unity it uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }
		public bool Resize(int width, int height) { w = width; h = height; pixels = null; return true; }

		/// <summary>Takes the size from a PNG or JPEG header; the pixels are left blank.</summary>
		public bool LoadImage(byte[] data)
		{
			int[] size = ImageSize(data);
			if (size == null) return false;
			w = size[0]; h = size[1]; pixels = null;
			return true;
		}

		internal static int[] ImageSize(byte[] d)
		{
			if (d.Length > 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
				return new[] { d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19], d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23] };
			if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8)
				for (int i = 2; i + 9 < d.Length;)
				{
					if (d[i] != 0xFF) { i++; continue; }
					int marker = d[i + 1], length = d[i + 2] << 8 | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
						return new[] { d[i + 7] << 8 | d[i + 8], d[i + 5] << 8 | d[i + 6] };
					i += 2 + length;
				}
			return null;
		}

		/// <summary>An 8-bit RGBA PNG of the pixels (row 0 of the texture is the bottom of the picture).</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = h - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < w; x++)
					{
						Color c = GetPixel(x, y);
						foreach (float v in new[] { c.r, c.g, c.b, c.a }) z.WriteByte((byte)Math.Round(Mathf.Clamp01(v) * 255));
					}
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			var header = new byte[13];
			BigEndian(header, 0, w); BigEndian(header, 4, h);
			header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			BigEndian(b, 0, data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
