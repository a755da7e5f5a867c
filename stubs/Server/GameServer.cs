// A plain stand-in for the game's server (coupon check and mailing-list signup), not the real server.
// It answers on 127.0.0.1: POST /coupon checks a code against the table file, POST /signup takes a
// mailing-list signup. Any other path answers 404. Each answered request prints one line.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServerStandIn
{
	public class GameServer
	{
		class Coupon
		{
			public string Result;
			public string Type;
			public string Amount;
			public DateTime Expiry = DateTime.MaxValue;
			public bool Once;
		}

		readonly HttpListener listener;
		readonly Dictionary<string, Coupon> coupons;
		readonly HashSet<string> usedCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public int Port { get; }

		GameServer(int port, Dictionary<string, Coupon> table)
		{
			Port = port;
			coupons = table;
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public static GameServer Start(int port, string tablePath)
		{
			Dictionary<string, Coupon> table = LoadTable(tablePath);

			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}

			GameServer server = new GameServer(port, table);
			server.listener.Start();

			Thread thread = new Thread(server.Serve);
			thread.IsBackground = true;
			thread.Start();
			return server;
		}

		public void Stop()
		{
			listener.Close();
		}

		static Dictionary<string, Coupon> LoadTable(string tablePath)
		{
			Dictionary<string, Coupon> table = new Dictionary<string, Coupon>(StringComparer.OrdinalIgnoreCase);

			foreach (string rawLine in File.ReadAllLines(tablePath))
			{
				string line = rawLine.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}

				string[] fields = line.Split(new char[] { ' ', '\t', '|' }, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length < 4)
				{
					continue;
				}

				Coupon coupon = new Coupon();
				coupon.Result = fields[1];
				coupon.Type = fields[2];
				coupon.Amount = fields[3];

				for (int i = 4; i < fields.Length; i++)
				{
					if (string.Equals(fields[i], "once", StringComparison.OrdinalIgnoreCase))
					{
						coupon.Once = true;
					}
					else
					{
						coupon.Expiry = DateTime.ParseExact(fields[i], "yyyy-MM-dd", CultureInfo.InvariantCulture);
					}
				}

				table[fields[0]] = coupon;
			}

			return table;
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return; // the listener was stopped
				}

				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Console.WriteLine("[server] error: " + e.Message);
				}
			}
		}

		void Answer(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.TrimEnd('/');
			Dictionary<string, string> form = ReadForm(context.Request);

			if (path == "/coupon")
			{
				string code = Field(form, "coupon");
				string answer = CheckCoupon(code);
				Console.WriteLine("[server] coupon " + code + " -> " + answer);
				Reply(context, 200, answer);
			}
			else if (path == "/signup")
			{
				string email = Field(form, "MERGE0");
				string name = Field(form, "MERGE1");
				int status = email.Length == 0 ? 400 : 200;
				Console.WriteLine("[server] signup name=" + name + " email=" + email + " -> " + status);
				Reply(context, status, status == 200 ? "Thank you for signing up." : "An email address is needed.");
			}
			else
			{
				Console.WriteLine("[server] " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> 404");
				Reply(context, 404, "Not found.");
			}
		}

		string CheckCoupon(string code)
		{
			Coupon coupon;
			if (!coupons.TryGetValue(code, out coupon))
			{
				return "doesnotexist~none~0";
			}

			if (DateTime.Today > coupon.Expiry)
			{
				return "expired~none~0";
			}

			if (coupon.Once)
			{
				lock (usedCodes)
				{
					if (!usedCodes.Add(code))
					{
						return "alreadyused~none~0";
					}
				}
			}

			return coupon.Result + "~" + coupon.Type + "~" + coupon.Amount;
		}

		static Dictionary<string, string> ReadForm(HttpListenerRequest request)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();

			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}

			foreach (string pair in body.Split('&'))
			{
				int equals = pair.IndexOf('=');
				string key = equals < 0 ? pair : pair.Substring(0, equals);
				string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
				form[Decode(key)] = Decode(value);
			}

			return form;
		}

		static string Decode(string text)
		{
			return Uri.UnescapeDataString(text.Replace('+', ' '));
		}

		static string Field(Dictionary<string, string> form, string name)
		{
			string value;
			return form.TryGetValue(name, out value) ? value.Trim() : string.Empty;
		}

		static void Reply(HttpListenerContext context, int status, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
