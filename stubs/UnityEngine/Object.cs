// Stand-in for the Unity engine's Object: identity, destroyed-equals-null, Destroy, Instantiate and the Find* searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool Dead(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		public static void Destroy(Object obj) { if (!Dead(obj)) Simulation.pendingDestroy.Add(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!(go is null)) go.keepOnLoad = true;
		}

		// Copies the tree, then points fields that referred inside the original tree at the copy's own parts.
		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Shell(original, map);
			copy.name = original.name + "(Clone)";
			copy.inScene = true;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			Simulation.SyncTree(copy);
			return copy;
		}

		static GameObject Shell(GameObject original, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.activeFlag = original.activeFlag;
			map[original] = copy;
			Transform from = original.transform, to = copy.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localEulerAngles = from.localEulerAngles;
			to.localScale = from.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.gameObject = copy;
				if (d is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
				copy.components.Add(d);
				map[c] = d;
			}
			foreach (Transform child in from.children)
			{
				GameObject sub = Shell(child.gameObject, map);
				sub.transform.parentTransform = to;
				to.children.Add(sub.transform);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Unlike Unity, which copies only serialized fields, this copies every instance field
			// declared below Behaviour or Component, private ones included, apart from delegates
			// and collections other than arrays and List<T>.
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o) v = map.TryGetValue(o, out object r) ? r : o;
					else if (v is Array a)
					{
						Array c = (Array)a.Clone();
						for (int i = 0; i < c.Length; i++) if (c.GetValue(i) is Object e && map.TryGetValue(e, out object r)) c.SetValue(r, i);
						v = c;
					}
					else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList c = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) c.Add(e is Object eo && map.TryGetValue(eo, out object r) ? r : e);
						v = c;
					}
					else if (v is ICollection || v is Delegate) continue; // not serialized by the engine: keeps its initial value
					f.SetValue(to, v);
				}
			to.CopiedFrom(from);
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Simulation.objects.ToArray())
			{
				if (go.destroyed || !go.activeFlag || !go.inSceneTree) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
