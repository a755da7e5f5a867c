// Plain stand-in for the Unity engine: UnityEngine.Analytics. Each event prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in eventData)
			{
				pairs.Add(pair.Key + " = " + pair.Value);
			}
			Console.WriteLine("[analytics] " + customEventName + ": " + string.Join(", ", pairs));
			// Always Ok here; Unity's can also report failures such as NotInitialized.
			return AnalyticsResult.Ok;
		}

		public static AnalyticsResult Transaction(string productId, decimal amount, string currency)
		{
			Console.WriteLine("[analytics] Transaction: " + productId + " " + amount.ToString(CultureInfo.InvariantCulture) + " " + currency);
			return AnalyticsResult.Ok;
		}
	}
}
