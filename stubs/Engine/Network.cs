// Plain stand-in for the Unity engine: WWWForm and WWW. A WWW makes a real HTTP POST of its form
// when it is constructed, so it is done when the constructor returns.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }
		public override bool keepWaiting { get { return false; } }

		public WWW(string url, WWWForm form)
		{
			try
			{
				using (HttpResponseMessage response = s_Client.PostAsync(url, new FormUrlEncodedContent(form.m_Fields)).GetAwaiter().GetResult())
				{
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}
	}
}
