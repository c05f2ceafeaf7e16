// Stand-in of the Unity engine (not Unity itself): the host that runs the scripts' life cycle.
// Host is the only part that Unity does not have: Frame runs one frame, Clear empties the scene,
// Press holds a key down for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static string pendingLevel;
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle = new Coroutine();
			public object wait;
			public float until;
			public int frame;
		}

		/// <summary>Runs one frame of the given length in seconds (scaled by Time.timeScale).</summary>
		public static void Frame(float seconds = 0.02f)
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Live()) {
				if (mb.started || !Runs(mb)) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			// FixedUpdate runs exactly once per Frame here, whatever the frame's length; Unity
			// runs it on a fixed timestep, zero or more times a frame.
			foreach (string m in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour mb in Live()) if (mb.started && Runs(mb)) Call(mb, m);
			foreach (Routine r in routines.ToArray()) Resume(r);
			foreach (MonoBehaviour mb in Live()) if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
			foreach (AsyncOperation op in loads.ToArray()) {
				// Here a load reaches 0.9 on its first frame and, once activation is allowed,
				// finishes in that same frame; in Unity it takes as long as the scene needs.
				op.progress = 0.9f;
				if (!op.allowSceneActivation) continue;
				loads.Remove(op);
				pendingLevel = op.level;
				op.progress = 1f;
				op.isDone = true;
			}
			if (pendingLevel != null) {
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) Remove(go);
			}
			foreach (var d in destroys.ToArray()) {
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				Remove(d.Key);
			}
			keys.Clear();
		}

		/// <summary>Destroys every object at once, kept ones too, and drops pending work.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Remove(go);
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			loads.Clear();
			keys.Clear();
			pendingLevel = null;
		}

		/// <summary>Holds the key down during the next frame: Input.GetKeyDown sees it then.</summary>
		public static void Press(KeyCode key) { keys.Add(key); }

		static List<MonoBehaviour> Live()
		{
			return objects.ToArray().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).ToList();
		}

		static bool Runs(MonoBehaviour mb) { return mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy; }

		static MethodInfo Find(Type type, string name, object arg)
		{
			string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(All).Where(m => m.Name == name && !m.IsGenericMethod)
					.OrderBy(m => m.GetParameters().Length == (arg == null ? 1 : 0))
					.FirstOrDefault(m => {
						ParameterInfo[] p = m.GetParameters();
						return p.Length == 0 || (p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg)));
					});
			return methods[key] = found;
		}

		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			if (mb.destroyed || mb.gameObject.destroyed) return false;
			MethodInfo m = Find(mb.GetType(), name, arg);
			if (m == null) return false;
			try {
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator) Start(mb, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				// An exception from a script leaves the whole Frame here; Unity logs it and goes
				// on with the other scripts and callbacks.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool got = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) got |= Call(mb, name, arg);
			return got;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
			foreach (Transform t in go.transform.children.ToArray()) Wake(t.gameObject);
		}

		/// <summary>Runs OnEnable/Awake or OnDisable where activeInHierarchy changed under go.</summary>
		internal static void Changed(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) {
				if (now && !mb.awoken) Wake(mb);
				else if (mb.awoken && mb.enabled) Call(mb, now ? "OnEnable" : "OnDisable");
			}
			if (!now) routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) Changed(t.gameObject, was);
		}

		internal static void Destroy(Object obj, float delay)
		{
			if ((object)obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken) {
					if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
				return;
			}
			if (go.activeInHierarchy) go.SetActive(false);
			foreach (Transform t in go.transform.children.ToArray()) Remove(t.gameObject);
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (mb.awoken) Call(mb, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				r.handle.done = true;
				return;
			}
			r.wait = r.body.Current;
			r.frame = Time.frameCount;
			WaitForSeconds w = r.wait as WaitForSeconds;
			if (w != null) r.until = Time.time + w.seconds;
		}

		static void Resume(Routine r)
		{
			if (!routines.Contains(r)) return;
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
			// Any other yielded value resumes on the next frame here, whereas Unity resumes
			// WaitForEndOfFrame at the end of the same frame.
			if (r.wait is WaitForSeconds ? Time.time < r.until
				: r.wait is AsyncOperation ? !((AsyncOperation)r.wait).isDone
				: r.wait is Coroutine ? !((Coroutine)r.wait).done
				: r.frame == Time.frameCount) return;
			Step(r);
		}

		/// <summary>Copies a GameObject (or a component's GameObject) with its children, as Instantiate does.</summary>
		internal static Object Clone(Object original, bool deferWake = false)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = src.transform.position;
			copy.transform.localRotation = src.transform.rotation;
			foreach (Object o in map.Values.ToArray()) if (o is Component && !(o is Transform)) Remap(o, map);
			if (!deferWake) Wake(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				Component n = (Component)c.Copy();
				n.gameObject = go;
				MonoBehaviour mb = n as MonoBehaviour;
				if (mb != null) mb.awoken = mb.started = false;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in src.transform.children) {
				CloneTree(t.gameObject, map).transform.Attach(go.transform);
			}
			return go;
		}

		/// <summary>References into the copied tree point at the copies; lists are copied; delegates are not kept.</summary>
		static void Remap(Object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All)) {
					object v = f.GetValue(o);
					if (v is Delegate) f.SetValue(o, null);
					else if (v is Object) f.SetValue(o, Map((Object)v, map));
					else if (v is IList && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))) {
						IList copy = f.FieldType.IsArray ? (IList)((Array)v).Clone() : (IList)Activator.CreateInstance(f.FieldType, v);
						for (int i = 0; i < copy.Count; i++) if (copy[i] is Object) copy[i] = Map((Object)copy[i], map);
						f.SetValue(o, copy);
					}
				}
		}

		static Object Map(Object o, Dictionary<Object, Object> map)
		{
			Object n;
			return map.TryGetValue(o, out n) ? n : o;
		}
	}
}
