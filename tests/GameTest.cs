using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Each test plays the game through the example host, with its own saved-data file and a fresh
	// engine; what the game prints is kept in Output.
	public abstract class GameTest : IDisposable
	{
		readonly string s_SaveFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".save.txt");
		readonly TextWriter m_Console = Console.Out;
		readonly StringWriter m_Output = new StringWriter();

		protected GameTest()
		{
			Environment.SetEnvironmentVariable("GAME_SAVE_FILE", s_SaveFile);
			Console.SetOut(m_Output);
		}

		public virtual void Dispose()
		{
			Console.SetOut(m_Console);
			EngineHost.Reset();
			Environment.SetEnvironmentVariable("GAME_SAVE_FILE", null);
			Environment.SetEnvironmentVariable("GAME_REMOTE_SETTINGS", null);
			File.Delete(s_SaveFile);
		}

		protected string Output { get { return m_Output.ToString(); } }

		// Starts the app (a fresh engine on the same saved data), at the loading screen or at
		// the scene named.
		protected void Start(string s_Scene = null)
		{
			GameHost.Start(s_Scene);
		}

		protected void Run(params string[] s_Commands)
		{
			foreach (string s_Command in s_Commands)
			{
				GameHost.Run(s_Command);
			}
		}

		protected void Frames(int n_Frames)
		{
			Run("frames " + n_Frames);
		}

		// A new player who has done the tutorial, in the main menu after its first frames.
		protected void MainMenu()
		{
			Start("1_SplashScreen");
			Frames(2);
			PlayerPrefs.SetString("hFirseL", "2");
			PlayerPrefs.Save();
			Start("2_MainMenu");
			Frames(3);
		}

		protected static string Pref(string s_Key)
		{
			return PlayerPrefs.GetString(s_Key, null);
		}

		protected static void SetPref(string s_Key, string s_Value)
		{
			PlayerPrefs.SetString(s_Key, s_Value);
			PlayerPrefs.Save();
		}

		protected static GameObject Find(string s_Name)
		{
			return GameObject.Find(s_Name);
		}

		protected static string TextOf(string s_Name)
		{
			return GameObject.Find(s_Name).GetComponent<Text>().text;
		}

		protected static void NoErrors()
		{
			Assert.Empty(EngineHost.Exceptions);
		}
	}
}
