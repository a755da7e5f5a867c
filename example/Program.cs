// The example host: starts the game as the app does and reads the player's commands, one a line,
// from standard input (typed by hand or piped from a file). See README.md for the commands.
using System;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			GameHost.Start(args.Length > 0 ? args[0] : null);
			string s_Line;
			while (!UnityEngine.EngineHost.QuitRequested && (s_Line = Console.ReadLine()) != null)
			{
				if (Console.IsInputRedirected && s_Line.Trim().Length > 0)
				{
					Console.WriteLine("> " + s_Line);
				}
				if (s_Line.Trim() == "quit")
				{
					break;
				}
				GameHost.Run(s_Line);
			}
		}
	}
}
