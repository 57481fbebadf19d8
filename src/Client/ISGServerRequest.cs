namespace RENNOTIA.Client
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// A call to the game's server, sent by broadcasting it: its end point (with {name} placeholders
	/// filled from its JSON fields), what it posts, how long and how often it tries, and the response
	/// it is answered with.
	/// </summary>
	public interface ISGServerRequest : ISGAsyncRequest
	{
		string EndPoint { get; }

		float Timeout { get; }

		int Retries { get; }

		Dictionary<string, string> Header { get; }

		object PostData { get; set; }

		Dictionary<string, string> GetData { get; set; }

		Type ResponseType { get; set; }

		ISGServerResponse Response { get; set; }

		/// <summary>
		/// When set, its text is the response and nothing is sent.
		/// </summary>
		TextAsset FakeJson { get; set; }

		/// <summary>
		/// The end point without its placeholders and leading slash, as analytics names it.
		/// </summary>
		string GetEndPointType();
	}
}
