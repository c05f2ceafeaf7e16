// Shared test helper: plays the host's part. It builds a scene's objects from their paths, runs
// frames, clicks, and resets all static state between tests (tests run one at a time).
global using Random = UnityEngine.Random;
global using Object = UnityEngine.Object;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("sniper").FullName);
		Restart();
	}

	/// <summary>A new run of the program: the scene goes, every static starts again, saved files stay.</summary>
	protected void Restart()
	{
		Host.Clear();
		foreach (Type t in typeof(gl).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())) {
			if (t.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// Invoking TypeInitializer does not run it twice on .NET: call its code directly.
			if (t.TypeInitializer != null) unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		}
		Console.SetOut(log = new StringWriter());
	}

	/// <summary>
	/// Finds or makes each object of the paths under root; a suffix adds components:
	/// L label, S sprite, B box collider (a button), T TweenScale, P TweenPosition, R TweenRotation,
	/// H hides the object.
	/// </summary>
	protected static GameObject Make(string root, params string[] paths) => Make(GameObject.Find("/" + root) ?? new GameObject(root), paths);
	protected static GameObject Make(GameObject top, params string[] paths)
	{
		foreach (string p in paths) {
			string[] parts = p.Split(':');
			GameObject go = top;
			if (parts[0] != "")
				foreach (string n in parts[0].Split('/')) {
					Transform c = go.transform.Find(n);
					if (c == null) { c = new GameObject(n).transform; c.parent = go.transform; }
					go = c.gameObject;
				}
			foreach (char k in parts.Length > 1 ? parts[1] : "")
				if (k == 'H') go.SetActive(false);
				else go.AddComponent(k switch {
					'L' => typeof(UILabel), 'S' => typeof(UISprite), 'B' => typeof(BoxCollider),
					'T' => typeof(TweenScale), 'P' => typeof(TweenPosition), _ => typeof(TweenRotation) });
		}
		return top;
	}

	/// <summary>
	/// Adds a script as the scene holds it, its fields set before Awake runs: a public field gets
	/// the child named after it (or that child's component), then fields sets the rest.
	/// </summary>
	protected static T Add<T>(GameObject go, Action<T> fields = null) where T : Component
	{
		bool was = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			Transform t = go.transform.Find(f.Name);
			if (t != null && f.FieldType == typeof(GameObject)) f.SetValue(c, t.gameObject);
			else if (t != null && typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(c, t.GetComponentsInChildren<Component>(true).FirstOrDefault(f.FieldType.IsInstanceOfType));
		}
		fields?.Invoke(c);
		go.SetActive(was);
		return c;
	}

	/// <summary>The keys of the listed events, in the order they are dispatched.</summary>
	protected static List<string> Listen(params string[] keys)
	{
		List<string> got = new List<string>();
		foreach (string k in keys) EventManager.GetInstance().addEvent(k, (d, p) => got.Add(k));
		return got;
	}

	protected static GameObject At(GameObject root, string path) => root.transform.Find(path).gameObject;
	protected static T At<T>(GameObject root, string path) where T : Component => root.transform.Find(path).GetComponent<T>();
	protected static bool Click(GameObject root, string path) => UICamera.Click(At(root, path));

	protected static void Run(int frames = 1, float seconds = 0.02f)
	{
		for (int i = 0; i < frames; i++) Host.Frame(seconds);
	}
}
