// Stands in for the Unity engine: WWW, an HTTP GET (HttpClient follows the machine's proxy settings).
// It waits for the answer when created, so a coroutine that yields it resumes on the next frame.
using System;
using System.Net.Http;

namespace UnityEngine;

public sealed class WWW {
	static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

	public string text { get; } = "";

	public string error { get; }

	public WWW(string url) {
		try {
			using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult()) {
				string answer = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (response.IsSuccessStatusCode) text = answer;
				else error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}
		catch (Exception e) { error = e.GetBaseException().Message; }
	}
}
