// Plain stand-in for the Unity engine: objects, components and behaviours.
// Not the real engine: only what the game's scripts, the other stand-ins and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		internal bool b_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		/// <summary>
		/// Destroys at once, with children and components; Unity waits until the end of the current
		/// frame, so there the object still tests non-null for the rest of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
			{
				obj.DestroyNow();
			}
		}

		internal virtual void DestroyNow()
		{
			b_Destroyed = true;
		}

		// Only root objects are kept across scene loads, as in Unity.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				// A child passed here marks its whole root to be kept; Unity only warns for a
				// non-root object and keeps nothing.
				go.transform.root.gameObject.b_KeepOnLoad = true;
			}
		}

		static bool IsNull(Object obj)
		{
			return (object)obj == null || obj.b_Destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool b_ANull = IsNull(a), b_BNull = IsNull(b);
			if (b_ANull || b_BNull)
			{
				return b_ANull && b_BNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : (other == null && IsNull(this));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Only the name; Unity's gives the name followed by the type in brackets, such as
			// "Cube (UnityEngine.GameObject)".
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool b_KeepOnLoad;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.m_GameObject = this;
			m_Components.Add(transform);
			EngineHost.Register(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform) && type != typeof(Transform))
				{
					AddComponent(type);
				}
			}
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return !b_Destroyed && m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf != value)
			{
				m_ActiveSelf = value;
				EngineHost.RefreshTree(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.m_GameObject = this;
			m_Components.Add(component);
			if (component is Behaviour)
			{
				EngineHost.Register((Behaviour)component);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in m_Components)
			{
				if (component is T && !component.b_Destroyed)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public Component[] GetComponents()
		{
			return m_Components.FindAll(c => !c.b_Destroyed).ToArray();
		}

		// Sees active objects only, as in Unity.
		public static GameObject Find(string name)
		{
			// Matches the exact name only; Unity also reads a name containing '/' as a path down
			// the hierarchy.
			foreach (GameObject go in EngineHost.s_Objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An unknown tag gives an empty array here; Unity throws for a tag not defined in the
			// project.
			return EngineHost.s_Objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		// Calls the method by name on every behaviour of this object, private ones too.
		public void SendMessage(string methodName, object value = null)
		{
			bool b_Received = false;
			if (activeInHierarchy)
			{
				foreach (Component component in m_Components.ToArray())
				{
					MethodInfo method = EngineHost.FindMessage(component.GetType(), methodName);
					if (method != null && !component.b_Destroyed)
					{
						b_Received = true;
						object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
						try
						{
							method.Invoke(component, args);
						}
						catch (TargetInvocationException e)
						{
							ExceptionDispatchInfo.Capture(e.InnerException).Throw();
						}
					}
				}
			}
			if (!b_Received)
			{
				Console.WriteLine("[error] SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in new List<Transform>(transform.m_Children))
			{
				child.gameObject.DestroyNow();
			}
			foreach (Component component in m_Components.ToArray())
			{
				component.DestroyNow();
			}
			if (transform.m_Parent != null)
			{
				transform.m_Parent.m_Children.Remove(transform);
			}
			b_Destroyed = true;
			EngineHost.s_Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public string tag { get { return m_GameObject.tag; } }

		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		internal override void DestroyNow()
		{
			if (!b_Destroyed)
			{
				EngineHost.Retire(this as Behaviour);
				b_Destroyed = true;
				m_GameObject.m_Components.Remove(this);
			}
		}
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		internal bool b_Awoken, b_OnEnabled, b_Started;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					EngineHost.Refresh(new List<Behaviour> { this });
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Starts even on an inactive object, where Unity logs an error and starts nothing.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			EngineHost.s_Coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		// Calls the method by name after delay seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			EngineHost.s_Invokes.Add(new EngineHost.PendingInvoke { m_Target = this, s_Method = methodName, f_Due = Time.time + time });
		}
	}

	public class YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		object m_Wait;
		int n_YieldFrame;
		float f_ResumeAt;
		internal bool b_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Stack.Push(routine);
		}

		internal bool Ready()
		{
			if (m_Wait is WaitForSeconds)
			{
				return Time.time >= f_ResumeAt;
			}
			if (m_Wait is Coroutine)
			{
				return ((Coroutine)m_Wait).b_Done;
			}
			if (m_Wait is CustomYieldInstruction && ((CustomYieldInstruction)m_Wait).keepWaiting)
			{
				return false;
			}
			return Time.frameCount > n_YieldFrame;
		}

		// Runs the routine until its next yield; a nested IEnumerator runs at once and the outer
		// one resumes when it ends.
		internal void Step()
		{
			while (m_Stack.Count > 0)
			{
				IEnumerator top = m_Stack.Peek();
				if (!top.MoveNext())
				{
					m_Stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator && !(current is CustomYieldInstruction))
				{
					m_Stack.Push((IEnumerator)current);
					continue;
				}
				m_Wait = current;
				n_YieldFrame = Time.frameCount;
				if (current is WaitForSeconds)
				{
					f_ResumeAt = Time.time + ((WaitForSeconds)current).m_Seconds;
				}
				return;
			}
			b_Done = true;
		}
	}
}
