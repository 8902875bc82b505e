// Stand-in for the Unity engine's physics queries: colliders' world bounds and Physics.Raycast along a ray (no simulation).
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider is null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		// Like the engine, a new box fits the object's renderer.
		internal override void Added()
		{
			Renderer r = gameObject.renderer;
			if (r is null) return;
			Bounds b = r.bounds;
			Vector3 s = transform.lossyScale;
			size = new Vector3(b.size.x / s.x, b.size.y / s.y, b.size.z / s.z);
			center = transform.InverseTransformPoint(b.center);
		}
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)));
			}
		}
	}

	public static class Physics
	{
		// The nearest enabled collider (of an active object in the scene, on a layer in layerMask) that the ray meets within distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>())
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.IntersectRay(ray, out float d) && d <= distance
					&& (hitInfo.collider is null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = d };
			return !(hitInfo.collider is null);
		}
	}
}
