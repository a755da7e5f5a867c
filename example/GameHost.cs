// The host's side of the example: what the Unity player does around the game's scripts. It starts
// the app, runs frames, and delivers the player's taps, typed text and touches as commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using MoreMountains.HighroadEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	// Marks a full-screen panel: while it shows, it takes the taps meant for what lies under it.
	public class ModalPanel : MonoBehaviour
	{
	}

	// A command that names no active object, or one without the part it needs.
	public class UnknownObjectException : Exception
	{
		public UnknownObjectException(string s_Message) : base(s_Message)
		{
		}
	}

	public static class GameHost
	{
		// A fresh engine, then the app's start: through the loading screen to the splash screen,
		// or straight to another first scene.
		public static void Start(string s_FirstScene)
		{
			EngineHost.SceneBuilder = SceneLayouts.Build;
			EngineHost.Reset();
			if (s_FirstScene == null)
			{
				LoadingSceneManager.LoadScene("1_SplashScreen");
			}
			else
			{
				SceneManager.LoadScene(s_FirstScene);
			}
			EngineHost.ApplyPendingLoad();
		}

		public static void Run(string s_Line)
		{
			string[] s_Words = s_Line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
			if (s_Words.Length == 0)
			{
				return;
			}
			try
			{
				Execute(s_Words, s_Line.Trim());
			}
			catch (UnknownObjectException e)
			{
				Console.WriteLine("[host] " + e.Message);
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null)
				{
					e = e.InnerException;
				}
				Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);
				EngineHost.Exceptions.Add(e.ToString());
			}
			EngineHost.ApplyPendingLoad();
		}

		static void Execute(string[] s_Words, string s_Line)
		{
			string s_Command = s_Words[0];
			string s_Rest = s_Line.Substring(s_Command.Length).Trim();
			switch (s_Command)
			{
				case "frames":
					for (int i = int.Parse(s_Words[1]); i > 0 && !EngineHost.QuitRequested; i--)
					{
						EngineHost.RunFrame();
					}
					return;
				case "call":
					Call(s_Words[1], s_Words[2], s_Words.Length > 3 ? s_Words[3] : null);
					return;
				case "click":
					Click(s_Rest);
					return;
				case "type":
					Need<InputField>(s_Words[1]).text = s_Line.Substring(s_Line.IndexOf(s_Words[1], s_Command.Length) + s_Words[1].Length).Trim();
					return;
				case "toggle":
					Need<Toggle>(s_Words[1]).isOn = s_Words[2] == "on";
					return;
				case "key":
					EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), s_Words[1], true));
					return;
				case "axis":
					ETCInput.SetAxis(s_Words[1], float.Parse(s_Words[2], CultureInfo.InvariantCulture));
					return;
				case "button":
					ETCInput.SetButton(s_Words[1], s_Words[2] == "down");
					return;
				case "set":
					Set(s_Words[1], s_Words[2], s_Words[3]);
					return;
				case "screen":
					Screen();
					return;
			}
			Console.WriteLine("[host] unknown command: " + s_Command);
		}

		static GameObject Need(string s_Name)
		{
			GameObject go = GameObject.Find(s_Name);
			if (go == null)
			{
				throw new UnknownObjectException("no active object named " + s_Name);
			}
			return go;
		}

		static T Need<T>(string s_Name) where T : Component
		{
			T component = Need(s_Name).GetComponent<T>();
			if (component == null)
			{
				throw new UnknownObjectException(s_Name + " has no " + typeof(T).Name);
			}
			return component;
		}

		// What a button or trigger wired in the scene does: SendMessage to the object, with the
		// argument as the method takes it.
		static void Call(string s_Object, string s_Method, string s_Arg)
		{
			GameObject go = Need(s_Object);
			object arg = s_Arg;
			foreach (Component component in go.GetComponents())
			{
				MethodInfo method = component.GetType().GetMethod(s_Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null && method.GetParameters().Length == 1)
				{
					arg = Convert(method.GetParameters()[0].ParameterType, s_Arg);
				}
			}
			go.SendMessage(s_Method, arg);
		}

		static object Convert(Type type, string s_Value)
		{
			if (type == typeof(GameObject))
			{
				return Need(s_Value);
			}
			if (type == typeof(string))
			{
				return s_Value;
			}
			return System.Convert.ChangeType(s_Value, type, CultureInfo.InvariantCulture);
		}

		// A tap on a button: it lands unless a full-screen panel drawn above it takes it.
		static void Click(string s_Name)
		{
			Button button = Need<Button>(s_Name);
			List<GameObject> drawn = new List<GameObject>();
			foreach (GameObject go in EngineHost.AllObjects)
			{
				if (go.transform.parent == null)
				{
					Collect(go.transform, drawn);
				}
			}
			for (int i = drawn.IndexOf(button.gameObject) + 1; i < drawn.Count; i++)
			{
				if (drawn[i].GetComponent<ModalPanel>() != null && !IsUnder(button.transform, drawn[i].transform))
				{
					Console.WriteLine("[host] " + s_Name + " is covered by " + drawn[i].name);
					return;
				}
			}
			button.onClick.Invoke();
		}

		static bool IsUnder(Transform child, Transform parent)
		{
			for (Transform t = child; t != null; t = t.parent)
			{
				if (t == parent)
				{
					return true;
				}
			}
			return false;
		}

		static void Collect(Transform t, List<GameObject> drawn)
		{
			if (t.gameObject.activeSelf)
			{
				drawn.Add(t.gameObject);
				foreach (Transform child in t)
				{
					Collect(child, drawn);
				}
			}
		}

		// A value the engine itself would change, e.g. the car's speed against a wall.
		static void Set(string s_Object, string s_Member, string s_Value)
		{
			string[] s_Parts = s_Member.Split('.');
			Component component = Array.Find(Need(s_Object).GetComponents(), c => c.GetType().Name == s_Parts[0]);
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo field = component.GetType().GetField(s_Parts[1], flags);
			if (field != null)
			{
				field.SetValue(component, Convert(field.FieldType, s_Value));
				return;
			}
			PropertyInfo property = component.GetType().GetProperty(s_Parts[1], flags);
			property.SetValue(component, Convert(property.PropertyType, s_Value));
		}

		// The active scene and each active object, indented under its parent, with where it stands
		// (unless at the origin) and what a player sees of it.
		public static void Screen()
		{
			StringBuilder sb = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
			foreach (GameObject go in EngineHost.AllObjects)
			{
				if (go.transform.parent == null)
				{
					Describe(go.transform, 1, sb);
				}
			}
			Console.Write(sb.ToString());
		}

		static void Describe(Transform t, int n_Depth, StringBuilder sb)
		{
			if (!t.gameObject.activeSelf)
			{
				return;
			}
			sb.Append(new string(' ', n_Depth * 2)).Append(t.gameObject.name);
			if (t.position != Vector3.zero)
			{
				sb.Append(" at ").Append(t.position);
			}
			foreach (Component c in t.gameObject.GetComponents())
			{
				if (c is Text)
				{
					sb.Append(" text=\"").Append(((Text)c).text.Replace("\n", "\\n")).Append("\" ").Append(Hex(((Text)c).color));
				}
				else if (c is Image)
				{
					Image image = (Image)c;
					sb.Append(" image=").Append(image.sprite == null ? "none" : image.sprite.name).Append(' ').Append(Hex(image.color));
				}
				else if (c is InputField)
				{
					sb.Append(" input=\"").Append(((InputField)c).text).Append('"');
				}
				else if (c is Toggle)
				{
					sb.Append(" toggle=").Append(((Toggle)c).isOn ? "on" : "off");
				}
				else if (c is EnergyBar)
				{
					sb.Append(" bar=").Append(((EnergyBar)c).valueF.ToString("0.###", CultureInfo.InvariantCulture));
				}
				else if (c is MeshRenderer)
				{
					Texture texture = ((MeshRenderer)c).material.mainTexture;
					sb.Append(" texture=").Append(texture == null ? "none" : texture.name);
				}
			}
			sb.Append('\n');
			foreach (Transform child in t)
			{
				Describe(child, n_Depth + 1, sb);
			}
		}

		static string Hex(Color c)
		{
			return "#" + Byte(c.r) + Byte(c.g) + Byte(c.b) + Byte(c.a);
		}

		static string Byte(float f_Value)
		{
			return ((int)Math.Round(Math.Max(0f, Math.Min(1f, f_Value)) * 255)).ToString("x2");
		}
	}
}
