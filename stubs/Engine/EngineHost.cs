// Plain stand-in for the Unity engine: the life cycle, the frame loop and the host-facing side
// (what the Unity player itself would do: reset, run a frame, build a scene's layout, deliver input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		// Kept in double, as the engine does, so frameCount / time stays at the frame rate.
		internal static double d_Time;
		public static float time { get { return (float)d_Time; } }
		/// <summary>
		/// Fixed by RunFrame at 1/30 s times timeScale, where Unity measures the real time each
		/// frame took.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			// Sees only keys the host passed to PressKey before this frame, where Unity reads the
			// real keyboard.
			return EngineHost.s_KeysThisFrame.Contains(key);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Stored only: RunFrame steps a fixed 1/30 s whatever this holds, where Unity aims the
		/// player's frame rate at it.
		/// </summary>
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Always false here, as no splash screen ever shows.
		/// </summary>
		public static bool isShowingSplashScreen { get { return false; } }

		/// <summary>
		/// Prints the address instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		/// <summary>
		/// Only prints and sets QuitRequested for the host; Unity closes the player, and ignores
		/// the call in the Editor.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[app] quit");
			EngineHost.QuitRequested = true;
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
	}

	public static class EngineHost
	{
		// One frame is 1/30 s of scaled time, the rate the game asks for.
		public const float FrameSeconds = 1f / 30f;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static readonly List<PendingInvoke> s_Invokes = new List<PendingInvoke>();
		internal static readonly List<Action> s_NextFrame = new List<Action>();
		internal static readonly HashSet<KeyCode> s_KeysThisFrame = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysNextFrame = new HashSet<KeyCode>();
		static readonly Dictionary<string, MethodInfo> s_MethodCache = new Dictionary<string, MethodInfo>();
		static bool b_BuildingLayout;
		static string s_PendingScene;

		internal class PendingInvoke
		{
			public MonoBehaviour m_Target;
			public string s_Method;
			public float f_Due;
		}

		// Builds the named scene's objects, as the scene file would; set by the host.
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;
		public static readonly List<string> Exceptions = new List<string>();

		public static IEnumerable<GameObject> AllObjects { get { return s_Objects.ToArray(); } }

		// A fresh engine, as when the app starts: every object goes, time starts at 0 and the
		// saved data and remote settings files are read again.
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Guard(go.DestroyNow, "Reset");
				}
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_NextFrame.Clear();
			s_KeysThisFrame.Clear();
			s_KeysNextFrame.Clear();
			Exceptions.Clear();
			s_PendingScene = null;
			QuitRequested = false;
			Time.d_Time = 0.0;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			SceneManagement.SceneManager.s_ActiveScene = new SceneManagement.Scene(string.Empty);
			PlayerPrefs.Reload();
			RemoteSettings.Reload();
			Resources.s_Loaded.Clear();
			Purchasing.AppStore.b_Approve = false;
			ETCInput.Clear();
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.IsDynamic || assembly.FullName.StartsWith("System") || assembly.FullName.StartsWith("Microsoft"))
				{
					continue;
				}
				foreach (Type type in SafeTypes(assembly))
				{
					foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Each such static method runs on every Reset, before any scene is built;
						// Unity runs it once at startup, by default after the first scene loads.
						if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null)
						{
							method.Invoke(null, null);
						}
					}
				}
			}
		}

		static Type[] SafeTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return Array.FindAll(e.Types, t => t != null);
			}
		}

		public static void PressKey(KeyCode key)
		{
			s_KeysNextFrame.Add(key);
		}

		internal static void RunNextFrame(Action action)
		{
			s_NextFrame.Add(action);
		}

		internal static void RequestScene(string name)
		{
			s_PendingScene = name;
		}

		// Loads the scene asked for, if any: every object not kept by DontDestroyOnLoad goes, the
		// host lays out the new scene, and its active behaviours get Awake, then OnEnable.
		public static void ApplyPendingLoad()
		{
			while (s_PendingScene != null)
			{
				string s_Scene = s_PendingScene;
				s_PendingScene = null;
				foreach (GameObject go in s_Objects.ToArray())
				{
					if (go.transform.parent == null && !go.b_KeepOnLoad && !go.b_Destroyed)
					{
						Guard(go.DestroyNow, "Destroy");
					}
				}
				SceneManagement.SceneManager.s_ActiveScene = new SceneManagement.Scene(s_Scene);
				b_BuildingLayout = true;
				try
				{
					if (SceneBuilder != null)
					{
						SceneBuilder(s_Scene);
					}
				}
				finally
				{
					b_BuildingLayout = false;
				}
				Refresh(s_Behaviours.ToArray());
			}
		}

		public static void RunFrame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.d_Time += (double)Time.timeScale / 30.0;
			s_KeysThisFrame.Clear();
			s_KeysThisFrame.UnionWith(s_KeysNextFrame);
			s_KeysNextFrame.Clear();
			ETCInput.NextFrame();

			Action[] actions = s_NextFrame.ToArray();
			s_NextFrame.Clear();
			foreach (Action action in actions)
			{
				Guard(action, "callback");
			}

			foreach (Behaviour behaviour in s_Behaviours.ToArray())
			{
				if (IsLive(behaviour) && !behaviour.b_Started)
				{
					behaviour.b_Started = true;
					object result = Call(behaviour, "Start");
					if (result is IEnumerator && behaviour is MonoBehaviour)
					{
						Guard(() => ((MonoBehaviour)behaviour).StartCoroutine((IEnumerator)result), "Start");
					}
				}
			}
			// FixedUpdate runs once per frame here, and not at all at timeScale 0; Unity runs it
			// zero or more times a frame to keep pace with its fixed time step.
			if (Time.timeScale > 0f)
			{
				CallAll("FixedUpdate");
			}
			CallAll("Update");

			foreach (PendingInvoke invoke in s_Invokes.ToArray())
			{
				if (invoke.f_Due <= Time.time)
				{
					s_Invokes.Remove(invoke);
					if (IsLive(invoke.m_Target))
					{
						MethodInfo method = FindMessage(invoke.m_Target.GetType(), invoke.s_Method);
						Guard(() => method.Invoke(invoke.m_Target, null), invoke.s_Method);
					}
				}
			}

			foreach (Coroutine coroutine in s_Coroutines.ToArray())
			{
				if (!IsLive(coroutine.m_Owner))
				{
					s_Coroutines.Remove(coroutine);
				}
				else if (coroutine.Ready())
				{
					Guard(coroutine.Step, "coroutine");
					if (coroutine.b_Done)
					{
						s_Coroutines.Remove(coroutine);
					}
				}
			}

			CallAll("LateUpdate");
			ApplyPendingLoad();
		}

		static bool IsLive(Behaviour behaviour)
		{
			return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void CallAll(string s_Method)
		{
			foreach (Behaviour behaviour in s_Behaviours.ToArray())
			{
				if (behaviour.b_Started && IsLive(behaviour))
				{
					Call(behaviour, s_Method);
				}
			}
		}

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		// A component added at run time to an active object wakes at once.
		internal static void Register(Behaviour behaviour)
		{
			s_Behaviours.Add(behaviour);
			if (!b_BuildingLayout)
			{
				Refresh(new List<Behaviour> { behaviour });
			}
		}

		internal static void RefreshTree(GameObject go)
		{
			if (b_BuildingLayout)
			{
				return;
			}
			List<Behaviour> tree = new List<Behaviour>();
			Collect(go, tree);
			Refresh(tree);
		}

		static void Collect(GameObject go, List<Behaviour> tree)
		{
			foreach (Component component in go.m_Components)
			{
				if (component is Behaviour)
				{
					tree.Add((Behaviour)component);
				}
			}
			foreach (Transform child in go.transform.m_Children)
			{
				Collect(child.gameObject, tree);
			}
		}

		// Awake for each newly active behaviour first, then OnEnable or OnDisable where the state
		// changed. Coroutines end with their object's deactivation.
		internal static void Refresh(IList<Behaviour> behaviours)
		{
			foreach (Behaviour behaviour in behaviours)
			{
				if (!behaviour.b_Destroyed && !behaviour.b_Awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.b_Awoken = true;
					Call(behaviour, "Awake");
				}
			}
			foreach (Behaviour behaviour in behaviours)
			{
				bool b_Live = !behaviour.b_Destroyed && behaviour.b_Awoken && IsLive(behaviour);
				if (b_Live && !behaviour.b_OnEnabled)
				{
					behaviour.b_OnEnabled = true;
					Call(behaviour, "OnEnable");
				}
				else if (!b_Live && behaviour.b_OnEnabled)
				{
					behaviour.b_OnEnabled = false;
					if (!behaviour.gameObject.activeInHierarchy)
					{
						s_Coroutines.RemoveAll(c => c.m_Owner == behaviour);
					}
					Call(behaviour, "OnDisable");
				}
			}
		}

		// OnDisable and OnDestroy when a behaviour is destroyed.
		internal static void Retire(Behaviour behaviour)
		{
			if (behaviour == null)
			{
				return;
			}
			if (behaviour.b_OnEnabled)
			{
				behaviour.b_OnEnabled = false;
				Call(behaviour, "OnDisable");
			}
			if (behaviour.b_Awoken)
			{
				Call(behaviour, "OnDestroy");
			}
			s_Behaviours.Remove(behaviour);
			s_Coroutines.RemoveAll(c => c.m_Owner == behaviour);
			s_Invokes.RemoveAll(i => i.m_Target == behaviour);
		}

		static object Call(Behaviour behaviour, string s_Method)
		{
			MethodInfo method = FindMessage(behaviour.GetType(), s_Method);
			object result = null;
			if (method != null && method.GetParameters().Length == 0)
			{
				Guard(() => result = method.Invoke(behaviour, null), behaviour.GetType().Name + "." + s_Method);
			}
			return result;
		}

		// An exception in a script is printed and the frame goes on, as in Unity.
		static void Guard(Action action, string s_Where)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
				{
					e = e.InnerException;
				}
				string s_Line = "[exception] " + s_Where + ": " + e.GetType().Name + ": " + e.Message;
				Exceptions.Add(s_Line + "\n" + e.StackTrace);
				Console.WriteLine(s_Line);
			}
		}

		// Finds a method by name on the type or its base types, private ones too.
		internal static MethodInfo FindMessage(Type type, string s_Method)
		{
			string s_Key = type.FullName + "." + s_Method;
			MethodInfo found;
			if (!s_MethodCache.TryGetValue(s_Key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (method.Name == s_Method && method.GetParameters().Length <= 1)
						{
							found = method;
							break;
						}
					}
				}
				s_MethodCache[s_Key] = found;
			}
			return found;
		}
	}
}
