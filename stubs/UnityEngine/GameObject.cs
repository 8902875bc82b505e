// Stand-in for the Unity engine's GameObject: name, tag, layer, active flag (each object its own, as in Unity 3), components and searches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool inScene = true;   // false for a prefab's root: held outside the scene
		internal bool keepOnLoad;
		Transform ownTransform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			this.components.Add(ownTransform);
			Simulation.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public string tag = "Untagged";
		public int layer;
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return ownTransform; } }
		internal bool inSceneTree { get { return transform.root.gameObject.inScene; } }

		// Unity 3: the object's own flag; children keep theirs.
		public bool active { get { return activeFlag; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			activeFlag = value;
			Simulation.Sync(this);
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject go in transform.Subtree()) go.activeFlag = state;
			Simulation.SyncTree(this);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return transform;
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) is null) AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			c.Added();
			if (c is Behaviour b) Simulation.Sync(b);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.Subtree().Where(g => g.activeFlag).SelectMany(g => g.components.OfType<T>().Where(c => !c.destroyed)).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Simulation.Send(new[] { this }, methodName, value, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Simulation.Send(transform.Subtree(), methodName, null, options); }

		/// <summary>
		/// The name must match whole here; Unity's Find also walks a path such as "Parent/Child"
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null or an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Live().Where(g => g.tag == tag).ToArray(); }
		static IEnumerable<GameObject> Live() { return Simulation.objects.ToArray().Where(g => !g.destroyed && g.activeFlag && g.inSceneTree); }
	}
}
