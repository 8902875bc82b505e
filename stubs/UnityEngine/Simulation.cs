// Stand-in for the Unity engine's player loop: object registry, frames with simulated time, lifecycle calls, messages, coroutines, Invoke and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>Host- and test-facing control of the engine stand-in (not part of the Unity API).</summary>
	public static partial class Simulation
	{
		public static string ResourcesPath = "Resources";
		public static string PersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Gamebook");
		public static List<string> OpenedURLs = new List<string>();
		public static List<string> Log = new List<string>();
		public static List<string> Errors = new List<string>();
		public static bool EchoLog = true;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static double time, levelLoadTime;
		internal static float deltaTime;
		internal static int frameCount, pendingLevel = -1, asyncLevel = -1;
		internal static string loadedLevelName = "";
		internal static bool loading, inFrame;
		static Dictionary<(Type, string, bool, Type), MethodInfo> methods = new Dictionary<(Type, string, bool, Type), MethodInfo>();

		internal class Invocation { public MonoBehaviour owner; public string method; public double due; }

		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear();
			time = levelLoadTime = 0; deltaTime = 0; frameCount = 0;
			pendingLevel = asyncLevel = -1; loadedLevelName = ""; loading = inFrame = false;
			Input.Clear(); PlayerPrefs.Reload(); Resources.cache.Clear();
			OpenedURLs.Clear(); Log.Clear(); Errors.Clear();
			Screen.SetResolution(1024, 768, false);
		}

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.inScene = false;
			return go;
		}

		public static void RegisterScene(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }

		public static void Run(float seconds, float dt = 1f / 30)
		{
			for (double end = time + seconds - 1e-6; time < end;) Frame(dt);
		}

		public static void Frame(float dt = 1f / 30)
		{
			inFrame = true;
			try
			{
				frameCount++;
				Input.NextFrame();
				deltaTime = dt;
				time += dt;
				if (asyncLevel >= 0) { int level = asyncLevel; asyncLevel = -1; DoLoad(level); }
				foreach (MonoBehaviour b in Scripts()) if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
				// Only Start and Update are called in the frame; Unity's player loop also calls
				// FixedUpdate and LateUpdate, which this stub never calls.
				foreach (MonoBehaviour b in Scripts()) if (b.live && b.started) Call(b, "Update");
				RunInvokes();
				foreach (Coroutine co in coroutines.ToArray())
				{
					if (co.done) continue;
					if (co.owner.destroyed) { co.done = true; coroutines.Remove(co); }
					else if (Ready(co)) Step(co);
				}
				if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; DoLoad(level); }
				Object[] due = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in due) DestroyNow(o);
			}
			finally { inFrame = false; }
		}

		static List<MonoBehaviour> Scripts()
		{
			var all = new List<MonoBehaviour>();
			foreach (GameObject go in objects) foreach (Component c in go.components) if (c is MonoBehaviour b) all.Add(b);
			return all;
		}

		// Awake on first activation in the scene, then OnEnable as enabled and active change.
		internal static void Sync(Behaviour b)
		{
			if (b.destroyed || loading) return;
			GameObject go = b.gameObject;
			if (go.activeFlag && go.inSceneTree && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (!go.activeFlag) StopCoroutines(c => ReferenceEquals(c.owner, b));
			bool live = b.awoken && go.activeFlag && go.inSceneTree && b.enabledFlag && !b.destroyed;
			// When a behaviour stops being live, this stub makes no OnDisable call, unlike Unity,
			// which calls OnDisable then.
			if (live != b.live) { b.live = live; if (live) Call(b, "OnEnable"); }
		}
		internal static void Sync(GameObject go) { foreach (Component c in go.components.ToArray()) if (c is Behaviour b) Sync(b); }
		internal static void SyncTree(GameObject go) { foreach (GameObject g in go.transform.Subtree()) Sync(g); }

		// Of overloads, the one whose parameter takes the argument's type wins.
		internal static MethodInfo FindMethod(Type type, string name, bool withArgument, Type argument = null)
		{
			var key = (type, name, withArgument, argument);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (withArgument ? 1 : 0) ? 0 : 1)
					.ThenBy(m => argument == null || m.GetParameters().Length == 0 || m.GetParameters()[0].ParameterType.IsAssignableFrom(argument) ? 0 : 1);
				found = candidates.FirstOrDefault();
			}
			return methods[key] = found;
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		// A lifecycle or timer call: like the engine, an exception is logged and the frame goes on.
		static void Call(MonoBehaviour b, string name) { Call((Behaviour)b, name); }
		static void Call(Behaviour b, string name)
		{
			if (!(b is MonoBehaviour mb)) return;
			MethodInfo m = FindMethod(b.GetType(), name, false);
			if (m == null || m.GetParameters().Length != 0) return;
			try
			{
				// Unity ignores an IEnumerator returned from Awake or Update, but here any
				// parameterless call that returns one starts a coroutine, Update included.
				if (Invoke(m, b, null) is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (Exception e) { Debug.LogError(e.ToString()); }
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.ToArray())
			{
				if (go.destroyed || !go.activeFlag) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour b) || c.destroyed) continue;
					MethodInfo m = FindMethod(c.GetType(), name, value != null, value?.GetType());
					if (m == null) continue;
					received = true;
					object result;
					try { result = Invoke(m, b, m.GetParameters().Length == 1 ? new[] { value } : null); }
					catch (ArgumentException) { Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name); continue; }
					if (result is IEnumerator routine) StartCoroutine(b, routine);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.OrderBy(i => i.due).ToArray())
			{
				if (inv.due > time + 1e-6 || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				MethodInfo m = FindMethod(inv.owner.GetType(), inv.method, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				else Call(inv.owner, inv.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			if (!owner.gameObject.activeFlag)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = frameCount;
			co.waitFor = null;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
			if (!more || co.done) { co.done = true; coroutines.Remove(co); return; }
			object y = co.routine.Current;
			if (y is WaitForSeconds w) co.resumeAt = time + w.seconds;
			co.waitFor = y;
		}

		static bool Ready(Coroutine co)
		{
			// Any yielded value other than WaitForSeconds resumes on the next frame, and that
			// includes a nested Coroutine; Unity waits for a yielded Coroutine to finish.
			return co.steppedFrame != frameCount && (!(co.waitFor is WaitForSeconds) || time + 1e-5 >= co.resumeAt);
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines.FindAll(match)) co.done = true;
			coroutines.RemoveAll(match);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = go.transform.Subtree();
				// The destroyed behaviours get no OnDisable or OnDestroy call here, though Unity
				// calls both.
				foreach (GameObject g in tree) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
				go.transform.parentTransform?.children.Remove(go.transform);
				objects.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		internal static void LoadLevel(int index)
		{
			if (index < 0 || index >= scenes.Count) Debug.LogError("Level '" + index + "' couldn't be loaded.");
			else if (inFrame) pendingLevel = index;
			else DoLoad(index);
		}

		static void DoLoad(int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Level '" + index + "' couldn't be loaded."); return; }
			foreach (GameObject root in objects.ToArray())
				if (!root.destroyed && root.inScene && root.transform.parent is null && !root.keepOnLoad) DestroyNow(root);
			loadedLevelName = scenes[index].Key;
			levelLoadTime = time;
			loading = true;
			try { scenes[index].Value(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed) Sync(go);
		}
	}
}
