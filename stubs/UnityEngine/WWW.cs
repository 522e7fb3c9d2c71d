// Stands in for the Unity engine: WWW, an HTTP GET in the background (HttpClient follows the machine's proxy settings).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine;

public sealed class WWW {
	static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
	readonly Task<string> request;

	public WWW(string url) { request = Fetch(url); }

	static async Task<string> Fetch(string url) {
		using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false)) {
			string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			if (!response.IsSuccessStatusCode)
				throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
			return body;
		}
	}

	public bool isDone { get { return request.IsCompleted; } }

	public string text { get { return request.Status == TaskStatus.RanToCompletion ? request.Result : ""; } }

	public string error {
		get {
			if (!request.IsCompleted || request.Status == TaskStatus.RanToCompletion) return null;
			Exception e = request.Exception != null ? request.Exception.GetBaseException() : null;
			return e != null ? e.Message : "Request cancelled";
		}
	}
}
