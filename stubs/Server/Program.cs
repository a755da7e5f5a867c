// A plain stand-in for the game's server (coupon check and mailing-list signup), not the real server.
// Usage: dotnet run --project stubs/Server [-- --port N]   (default port 5080)

using System;
using System.IO;
using System.Threading;

namespace GameServerStandIn
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = 5080;
			for (int i = 0; i < args.Length - 1; i++)
			{
				if (args[i] == "--port")
				{
					port = int.Parse(args[i + 1]);
				}
			}

			string tablePath = Path.Combine(AppContext.BaseDirectory, "coupons.txt");
			GameServer server = GameServer.Start(port, tablePath);
			Console.WriteLine("[server] listening on http://127.0.0.1:" + server.Port + "/");

			// Runs until the process is killed; needs no standard input.
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
