// Plain stand-ins for the services the game hands on to: the ad network, the app store and the
// share sheet. None of them is rebuilt; each prints what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

// The ad network: a rewarded video is reported watched to the end on the next frame.
public static class AdNetwork
{
	public static void ShowRewardedVideo(Action<bool> onFinished)
	{
		Console.WriteLine("[ads] rewarded video");
		EngineHost.RunNextFrame(() => onFinished(true));
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine("[ads] interstitial");
	}

	public static void HideBanner()
	{
		Console.WriteLine("[ads] banner hidden");
	}
}

// The share sheet.
public static class ShareSheet
{
	public static void Share(string s_Title, string s_Link, string s_Message)
	{
		Console.WriteLine("[share] " + s_Title + " | " + s_Link + " | " + s_Message);
	}
}

namespace UnityEngine.Purchasing
{
	// The app store: every purchase ends unpaid, unless a test's own call approves them.
	public static class AppStore
	{
		internal static bool b_Approve;

		public static void ApprovePurchasesForTests(bool approve)
		{
			b_Approve = approve;
		}

		public static void Initialize(IEnumerable<string> productIds)
		{
			Console.WriteLine("[store] initialised with " + new List<string>(productIds).Count + " products");
		}

		public static void Purchase(string productId, Action<string> onPurchased, Action<string, string> onFailed)
		{
			Console.WriteLine("[store] purchase " + productId + (b_Approve ? ": paid" : ": unpaid"));
			if (b_Approve)
			{
				onPurchased(productId);
			}
			else
			{
				onFailed(productId, "unpaid");
			}
		}
	}
}
