// Stand-in for Unity's WWW and WWWForm: the form is URL-encoded and posted for real with HttpClient,
// which follows the standard http_proxy setting. A coroutine that yields a WWW resumes in the first
// frame after the answer has come (the frame waits for it, up to the timeout).
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public byte[] data
		{
			get { return new FormUrlEncodedContent(fields).ReadAsByteArrayAsync().Result; }
		}
	}

	public class WWW
	{
		public static TimeSpan Timeout = TimeSpan.FromSeconds(10);
		readonly Task<string> answer;
		string failure;

		public WWW(string url, byte[] postData)
		{
			ByteArrayContent content = new ByteArrayContent(postData);
			content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			answer = Post(url, content);
		}

		async Task<string> Post(string url, HttpContent content)
		{
			using (HttpClient client = new HttpClient { Timeout = Timeout })
			{
				try
				{
					HttpResponseMessage response = await client.PostAsync(url, content);
					string body = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					return body;
				}
				catch (Exception e)
				{
					failure = e.GetBaseException().Message;
					return "";
				}
			}
		}

		public bool isDone { get { return answer.IsCompleted; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? answer.Result : ""; } }

		internal bool Finish() { return answer.Wait(Timeout + Timeout); }
	}
}
