// Stand-in for Unity's WWW (Unity is not on these machines): an HTTP GET through HttpClient, sent
// through the proxy that the standard http_proxy variable names, if any.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		readonly Task<(string text, string error)> request;

		public WWW(string url) => request = Get(url);

		static async Task<(string, string)> Get(string url)
		{
			try
			{
				string proxy = Environment.GetEnvironmentVariable("http_proxy");
				using var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
				using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
				using var answer = await client.GetAsync(url.Trim());
				string body = await answer.Content.ReadAsStringAsync();
				return answer.IsSuccessStatusCode ? (body, null) : (body, $"{(int)answer.StatusCode} {answer.ReasonPhrase}");
			}
			catch (Exception e)
			{
				return ("", e.Message);
			}
		}

		internal void Wait() => request.Wait();
		public string text => request.Result.text;
		public string error => request.Result.error;

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
