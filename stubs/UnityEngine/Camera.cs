// Stand-in for the Unity engine's Camera: orthographic maths for a camera at its transform's position looking down +z; Render draws nothing.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }
		public float pixelWidth { get { return rect.width * Screen.width; } }
		public float pixelHeight { get { return rect.height * Screen.height; } }
		public float aspect { get { return pixelWidth / pixelHeight; } }
		public void Render() { }

		static Camera[] Enabled() { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray(); }
		/// <summary>
		/// Unity gives null when no enabled camera is tagged MainCamera; this stub falls back to
		/// the first enabled camera.
		/// </summary>
		public static Camera main { get { Camera[] all = Enabled(); return all.FirstOrDefault(c => c.gameObject.tag == "MainCamera") ?? all.FirstOrDefault(); } }
		public static Camera mainCamera { get { return main; } }

		/// <summary>
		/// The orthographic flag and the transform's rotation are ignored here, unlike Unity.
		/// </summary>
		float UnitsPerPixel { get { return 2 * orthographicSize / pixelHeight; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - r.x - r.width / 2) * UnitsPerPixel, c.y + (p.y - r.y - r.height / 2) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Rect r = pixelRect;
			Vector3 c = transform.position;
			return new Vector3(r.x + r.width / 2 + (w.x - c.x) / UnitsPerPixel, r.y + r.height / 2 + (w.y - c.y) / UnitsPerPixel, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) { p.z = 0; return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
	}
}
