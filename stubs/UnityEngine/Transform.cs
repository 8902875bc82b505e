// Stand-in for the Unity engine's Transform: the object tree and positions (parent chain of localPosition and localScale; rotations are kept as stored angles).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				Vector3 ps = parent is null ? Vector3.one : parent.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
				position = pos;
			}
		}
		public Transform root { get { Transform t = this; while (!(t.parentTransform is null)) t = t.parentTransform; return t; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part && !c.destroyed);
				if (t is null) return null;
			}
			return t;
		}
		internal List<GameObject> Subtree()
		{
			var all = new List<GameObject> { gameObject };
			foreach (Transform c in children.ToArray()) all.AddRange(c.Subtree());
			return all;
		}

		public Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}
		/// <summary>
		/// These points leave out rotation, using only position and scale; Unity also applies the
		/// transform's rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 d = p - position, s = lossyScale;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}

		public void Rotate(Vector3 eulerAngles) { localEulerAngles += eulerAngles; }
		public void RotateAround(Vector3 axis, float angle) { localEulerAngles += axis.normalized * angle; }
	}
}
