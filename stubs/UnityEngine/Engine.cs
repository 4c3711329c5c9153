// Stand-in of the Unity 4 engine (UnityEngine): the frame loop, with the small part a host uses to load
// levels, register prefabs and run frames; and Time, Application, Input, Screen, PlayerPrefs, Resources, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Co { public MonoBehaviour owner; public IEnumerator routine; public int frame; public double due; }
		internal class Invoke { public MonoBehaviour owner; public string method; public double due; public float rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invoke> invokes = new List<Invoke>();
		static List<Co> coroutines = new List<Co>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static bool buildingPrefab;
		internal static string pendingLevel;
		static int holdAwake;
		static double fixedTime;
		internal static double now;
		public static int frameCount;

		public static void RegisterLevel(int index, string name, Action build) { levels[index.ToString()] = build; levels[name] = build; }
		public static void RegisterPrefab(string name, Func<GameObject> build) { prefabs[name] = Prefab(build); }

		/// <summary>Builds objects outside the scene: they get no messages and Find does not see them.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { return build(); } finally { buildingPrefab = was; }
		}

		/// <summary>Destroys the scene, builds the level with its fields set, then Awakes every active behaviour.</summary>
		public static void LoadLevel(string key)
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); touching.Clear();
			holdAwake++;
			levels[key]();
			holdAwake--;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) AwakeTree(go);
		}

		public static void Frame()
		{
			frameCount++;
			// Unity measures deltaTime from real frame time; here every frame advances by exactly
			// timeScale/60 seconds, about 0.0167 s at timeScale 1.
			Time.deltaTime = Time.timeScale / 60f;
			now += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.awoken && !mb.started && Runs(mb))
				{
					mb.started = true;
					IEnumerator routine = Call(mb, "Start", null) as IEnumerator;
					if (routine != null) StartCoroutine(mb, routine);
				}
			float frameDelta = Time.deltaTime;
			fixedTime += frameDelta;
			// The fixed step is always 0.02 s, unlike Unity's Time.fixedDeltaTime setting; at
			// timeScale 1 a frame adds about 0.0167, so FixedUpdate runs on five frames out of
			// six.
			while (fixedTime >= 0.02 - 1e-9)
			{
				fixedTime -= 0.02;
				Time.deltaTime = 0.02f;
				Broadcast("FixedUpdate");
				Physics.Step(0.02f);
			}
			Time.deltaTime = frameDelta;
			Broadcast("Update");
			foreach (Co co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co)) continue;
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (frameCount >= co.frame && now >= co.due) Advance(co);
			}
			foreach (Invoke inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (!inv.owner) { invokes.Remove(inv); continue; }
				if (now < inv.due - 1e-6) continue;
				inv.due += inv.rate;
				Call(inv.owner, inv.method, null);
			}
			Broadcast("LateUpdate");
			// OnGUI runs once per frame here; Unity calls it once per GUI event, often several
			// times a frame.
			Broadcast("OnGUI");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadLevel(level); }
		}

		static List<MonoBehaviour> Behaviours() { return SceneComponents(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c); }
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static List<Component> SceneComponents(Predicate<Component> match) { return components.FindAll(c => !c.destroyed && match(c)); }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Runs(mb) && Find(mb.GetType(), message, 0) != null) Call(mb, message, null);
		}

		internal static void Added(Component c)
		{
			if (c is Transform) return;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb && holdAwake == 0 && c.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake", null); }
		}

		static bool Under(Transform t, Transform top) { return t == top || (t.parent != null && Under(t.parent, top)); }

		/// <summary>Awake, in creation order, for each behaviour of the tree that is active and has not had it.</summary>
		internal static void AwakeTree(GameObject top)
		{
			if (holdAwake > 0 || !top.inScene) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb && !mb.awoken && mb.gameObject.activeInHierarchy && Under(mb.transform, top.transform)) { mb.awoken = true; Call(mb, "Awake", null); }
			}
		}

		internal static void StopCoroutinesIn(GameObject top) { coroutines.RemoveAll(co => Under(co.owner.transform, top.transform)); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Co co = new Co { owner = owner, routine = routine };
			coroutines.Add(co);
			Advance(co);
			return new Coroutine();
		}

		static void Advance(Co co)
		{
			try
			{
				if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
			}
			catch (Exception e) { coroutines.Remove(co); Debug.Log(e); return; }
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.frame = frameCount + 1;
			// Only WaitForSeconds delays a coroutine by time; any other yielded value, a nested
			// Coroutine included, resumes it next frame, whereas Unity waits for a yielded
			// Coroutine to finish.
			co.due = wait != null ? now + wait.seconds - 1e-6 : 0;
		}

		static MethodInfo Find(Type type, string name, int argc)
		{
			string key = type.FullName + "." + name + "/" + argc;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == argc) { found = m; break; }
			return methods[key] = found;
		}

		/// <summary>A loop message: an exception is logged and the loop goes on.</summary>
		static object Call(MonoBehaviour target, string name, object[] args)
		{
			try { return Run(target, Find(target.GetType(), name, args == null ? 0 : args.Length), args); }
			catch (Exception e) { Debug.Log(e); return null; }
		}

		static object Run(object target, MethodInfo m, object[] args)
		{
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] pass = ps.Length == 0 ? null : new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				object v = args[i];
				Type want = ps[i].ParameterType;
				pass[i] = v == null || want.IsInstanceOfType(v) || !(v is IConvertible) ? v : Convert.ChangeType(v, want);
			}
			try { return m.Invoke(target, pass); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		/// <summary>Calls the method of that name on every behaviour of the object, choosing the overload by argument count.</summary>
		public static void Send(GameObject go, string name, object[] args, bool needReceiver)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Find(c.GetType(), name, args == null ? 0 : args.Length);
				if (m == null && args != null) m = Find(c.GetType(), name, 0);
				if (m == null) continue;
				received = true;
				Run(c, m, args);
			}
			if (!received && needReceiver) Debug.Log("SendMessage " + name + " has no receiver!");
		}

		internal static void SendTrigger(Collider trigger, Collider other)
		{
			bool stay = !touching.Add((trigger, other));
			// Only the trigger's own object gets OnTriggerEnter or OnTriggerStay here; Unity also
			// sends them to the other collider's object.
			try { Send(trigger.gameObject, stay ? "OnTriggerStay" : "OnTriggerEnter", new object[] { other }, false); }
			catch (Exception e) { Debug.Log(e); }
		}

		internal static void EndContacts(HashSet<(Collider, Collider)> current) { touching.IntersectWith(current); }

		/// <summary>
		/// No OnDestroy or OnDisable message is sent, unlike Unity.
		/// </summary>
		static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null) { o.destroyed = true; Component c = (Component)o; c.gameObject.components.Remove(c); components.Remove(c); return; }
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
			objects.Remove(go);
		}

		/// <summary>Copies the object with its children and components; references inside the copied tree point at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			holdAwake++;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (Object copy in map.Values)
				for (Type t = copy.GetType(); copy is Component && !(copy is Transform) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						object v = f.GetValue(copy);
						Object mapped;
						if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(copy, mapped);
						else if (v is Array)
						{
							Array a = (Array)((Array)v).Clone();
							for (int i = 0; i < a.Length; i++)
								if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out mapped)) a.SetValue(mapped, i);
							f.SetValue(copy, a);
						}
					}
			holdAwake--;
			AwakeTree(root);
			return root;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			go.SetActive(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) { go.transform.parent = parent; }
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.ToArray())
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = go;
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb) { mb.awoken = false; mb.started = false; }
				go.components.Add(copy);
				if (go.inScene) Added(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
	}

	public static class Time
	{
		public static float deltaTime = 1 / 60f;
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen; Unity reports the real screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever the host runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate;
		/// <summary>Set by Quit; the host ends.</summary>
		public static bool quitRequested;
		public static void Quit() { quitRequested = true; }
		/// <summary>
		/// Only logged; Unity opens the URL in a browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void LoadLevel(int index) { Engine.pendingLevel = index.ToString(); }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<Touch> touchList = new List<Touch>();
		static bool mouseHeld, mouseBefore;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyByName(name)); }
		/// <summary>
		/// Values come straight from SetAxis with no smoothing, and an axis never set gives 0,
		/// where Unity applies sensitivity and gravity and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// Only button 0 is tracked; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseBefore; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }

		public static KeyCode KeyByName(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

		// Set by the host between frames.
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetMouse(Vector3 position, bool down) { mousePosition = position; mouseHeld = down; }

		public static void SetTouch(int id, Vector2 position)
		{
			int i = touchList.FindIndex(t => t.fingerId == id);
			if (i < 0) { touchList.Add(new Touch { fingerId = id, position = position, phase = TouchPhase.Began }); return; }
			Touch touch = touchList[i];
			touch.phase = (touch.position - position).magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			touch.position = position;
			touchList[i] = touch;
		}

		public static void LiftTouch(int id)
		{
			int i = touchList.FindIndex(t => t.fingerId == id);
			if (i < 0) return;
			Touch touch = touchList[i];
			touch.phase = TouchPhase.Ended;
			touchList[i] = touch;
		}

		internal static void EndFrame()
		{
			before = new HashSet<KeyCode>(held);
			mouseBefore = mouseHeld;
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++) { Touch t = touchList[i]; t.phase = TouchPhase.Stationary; touchList[i] = t; }
		}
	}

	/// <summary>Kept in a plain key/value file in the working folder, so saved progress outlives a restart.</summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.prefs";
		static Dictionary<string, string> data;

		public static string path { get { return file; } set { file = value; data = null; } }

		static Dictionary<string, string> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) data[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			int n;
			return Data.TryGetValue(key, out v) && v.StartsWith("i:") && int.TryParse(v.Substring(2), out n) ? n : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Data.TryGetValue(key, out v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
		}

		public static void SetInt(string key, int value) { Data[key] = "i:" + value; }
		/// <summary>
		/// Newlines become spaces, so such a string does not read back as written; Unity keeps
		/// them.
		/// </summary>
		public static void SetString(string key, string value) { Data[key] = "s:" + value.Replace('\n', ' '); }

		/// <summary>
		/// Only Save writes the file; Unity also writes PlayerPrefs to disk when the application
		/// quits.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Data) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Resources
	{
		/// <summary>A prefab that the host registered.</summary>
		public static Object Load(string name) { GameObject prefab; return Engine.prefabs.TryGetValue(name, out prefab) ? prefab : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
