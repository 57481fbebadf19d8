// Stand-in of the Unity engine: UnityEngine.Networking (UnityWebRequest, its handlers and async operation) and WWW/WWWForm,
// doing real HTTP through System.Net.Http.HttpClient. A request runs on a Task; isDone turns true when it has finished,
// and a coroutine that yields the request's operation (or a WWW) resumes in the first frame after that. file:// URLs are read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
	// The transfer shared by UnityWebRequest and WWW: one HTTP exchange, run on a Task.
	internal sealed class HttpTransfer
	{
		private static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };

		private readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		private volatile bool m_Done;
		private long m_Received;
		private long m_Expected = -1;

		public long responseCode;
		public byte[] data = new byte[0];
		public string error;
		public bool networkError;
		public Dictionary<string, string> responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public bool isDone { get { return m_Done; } }

		public float downloadProgress
		{
			get
			{
				if (m_Done) return 1f;
				long expected = Interlocked.Read(ref m_Expected);
				if (expected <= 0) return 0f;
				return Mathf.Clamp01((float)Interlocked.Read(ref m_Received) / expected);
			}
		}

		public ulong downloadedBytes { get { return (ulong)Interlocked.Read(ref m_Received); } }

		public void Abort()
		{
			if (m_Done) return;
			m_Cancel.Cancel();
		}

		public void Start(string url, string method, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
		{
			Task.Run(() => Run(url, method, body, headers, timeoutSeconds));
		}

		private async Task Run(string url, string method, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
		{
			try
			{
				if (timeoutSeconds > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
				Uri uri;
				if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
				{
					Fail("Cannot resolve destination host", 0);
					return;
				}
				if (uri.IsFile)
				{
					ReadFile(uri.LocalPath);
					return;
				}
				using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method ?? "GET"), uri))
				{
					string contentType = null;
					if (headers != null)
					{
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
							{
								contentType = h.Value;
								continue;
							}
							message.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					}
					if (body != null)
					{
						message.Content = new ByteArrayContent(body);
						if (contentType != null) message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
					}
					using (HttpResponseMessage response = await s_Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, m_Cancel.Token).ConfigureAwait(false))
					{
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers) responseHeaders[h.Key] = string.Join(", ", h.Value);
						foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers) responseHeaders[h.Key] = string.Join(", ", h.Value);
						responseHeaders["STATUS"] = "HTTP/" + response.Version.ToString(2) + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
						if (response.Content.Headers.ContentLength.HasValue) Interlocked.Exchange(ref m_Expected, response.Content.Headers.ContentLength.Value);
						using (Stream stream = await response.Content.ReadAsStreamAsync(m_Cancel.Token).ConfigureAwait(false))
						using (MemoryStream buffer = new MemoryStream())
						{
							byte[] chunk = new byte[81920];
							int n;
							while ((n = await stream.ReadAsync(chunk, 0, chunk.Length, m_Cancel.Token).ConfigureAwait(false)) > 0)
							{
								buffer.Write(chunk, 0, n);
								Interlocked.Add(ref m_Received, n);
							}
							data = buffer.ToArray();
						}
						responseCode = (long)response.StatusCode;
						if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (OperationCanceledException)
			{
				networkError = true;
				error = m_Cancel.IsCancellationRequested && !m_Aborted ? "Request timeout" : "Request aborted";
			}
			catch (HttpRequestException e)
			{
				networkError = true;
				error = "Cannot connect to destination host (" + e.Message + ")";
			}
			catch (Exception e)
			{
				networkError = true;
				error = e.Message;
			}
			finally
			{
				m_Done = true;
			}
		}

		private bool m_Aborted;

		public void MarkAborted()
		{
			m_Aborted = true;
			Abort();
		}

		private void ReadFile(string path)
		{
			if (File.Exists(path))
			{
				data = File.ReadAllBytes(path);
				Interlocked.Exchange(ref m_Received, data.Length);
				responseCode = 0;
			}
			else
			{
				networkError = true;
				error = "Cannot connect to destination host";
			}
		}

		private void Fail(string message, long code)
		{
			networkError = true;
			error = message;
			responseCode = code;
		}
	}

	public class DownloadHandler : IDisposable
	{
		internal HttpTransfer m_Transfer;

		public bool isDone { get { return m_Transfer != null && m_Transfer.isDone; } }
		public byte[] data { get { return GetData(); } }
		public string text { get { return GetText(); } }

		protected virtual byte[] GetData() { return isDone ? m_Transfer.data : null; }

		protected virtual string GetText()
		{
			byte[] d = GetData();
			return d == null ? null : Encoding.UTF8.GetString(d);
		}

		public virtual void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
		public static string GetContent(UnityWebRequest www) { return www.downloadHandler != null ? www.downloadHandler.text : null; }
	}

	public sealed class DownloadHandlerTexture : DownloadHandler
	{
		private Texture2D m_Texture;

		public DownloadHandlerTexture() { }
		/// <summary>
		/// The readable argument is ignored, so the texture is built the same way as with the
		/// parameterless constructor; in Unity, false makes the texture non-readable from scripts.
		/// </summary>
		public DownloadHandlerTexture(bool readable) { }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null && isDone)
				{
					m_Texture = new Texture2D(2, 2);
					m_Texture.LoadImage(data);
				}
				return m_Texture;
			}
		}

		public static Texture2D GetContent(UnityWebRequest www)
		{
			DownloadHandlerTexture h = www.downloadHandler as DownloadHandlerTexture;
			return h != null ? h.texture : null;
		}
	}

	public class UploadHandler : IDisposable
	{
		internal byte[] m_Data;

		public byte[] data { get { return m_Data; } }
		public string contentType { get; set; }
		public float progress { get; internal set; }

		public virtual void Dispose() { }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { m_Data = data; }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }

		// Polled by the coroutine that waits on it (on the main thread); the completed event fires at the first poll that finds the request done.
		public override bool isDone
		{
			get
			{
				bool done = webRequest == null || webRequest.isDone;
				if (done) SetDone();
				return done;
			}
		}
		public override float progress { get { return webRequest == null ? 1f : webRequest.downloadProgress; } }
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result
		{
			InProgress = 0,
			Success = 1,
			ConnectionError = 2,
			ProtocolError = 3,
			DataProcessingError = 4
		}

		public const string kHttpVerbGET = "GET";
		public const string kHttpVerbHEAD = "HEAD";
		public const string kHttpVerbPOST = "POST";
		public const string kHttpVerbPUT = "PUT";
		public const string kHttpVerbCREATE = "CREATE";
		public const string kHttpVerbDELETE = "DELETE";

		private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private HttpTransfer m_Transfer;
		private UnityWebRequestAsyncOperation m_Operation;

		public UnityWebRequest() { method = kHttpVerbGET; }

		public UnityWebRequest(string url) { this.url = url; method = kHttpVerbGET; }

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
		{
			this.url = url;
			this.method = method;
			this.downloadHandler = downloadHandler;
			this.uploadHandler = uploadHandler;
		}

		public string url { get; set; }
		public Uri uri { get { return new Uri(url); } set { url = value.AbsoluteUri; } }
		public string method { get; set; }
		public int timeout { get; set; }
		/// <summary>
		/// SendWebRequest never passes this value on, so redirects follow HttpClientHandler's own
		/// redirect limit. In Unity, the request stops after this many redirects, and a value of 0
		/// turns redirects off.
		/// </summary>
		public int redirectLimit { get; set; } = 32;
		/// <summary>
		/// Both flags, chunkedTransfer and useHttpContinue, are only stored. The transfer sends the
		/// body as a single ByteArrayContent whatever they hold, while in Unity they change how the
		/// upload is framed and negotiated.
		/// </summary>
		public bool chunkedTransfer { get; set; }
		public bool useHttpContinue { get; set; } = true;
		public bool disposeDownloadHandlerOnDispose { get; set; } = true;
		public bool disposeUploadHandlerOnDispose { get; set; } = true;
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }

		public bool isDone { get { return m_Transfer != null && m_Transfer.isDone; } }
		public bool isModifiable { get { return m_Transfer == null; } }
		public long responseCode { get { return isDone ? m_Transfer.responseCode : -1; } }
		public string error { get { return isDone ? m_Transfer.error : null; } }
		public bool isNetworkError { get { return isDone && m_Transfer.networkError; } }
		public bool isHttpError { get { return isDone && !m_Transfer.networkError && m_Transfer.responseCode >= 400; } }
		public bool isError { get { return isNetworkError; } }
		public float downloadProgress { get { return m_Transfer == null ? -1f : m_Transfer.downloadProgress; } }
		/// <summary>
		/// This value is 0 until the first response bytes arrive or the transfer ends, and then it
		/// jumps to 1. Unity reports the fraction of the body sent so far.
		/// </summary>
		public float uploadProgress { get { return m_Transfer == null ? -1f : (isDone || m_Transfer.downloadedBytes > 0 ? 1f : 0f); } }
		public ulong downloadedBytes { get { return m_Transfer == null ? 0UL : m_Transfer.downloadedBytes; } }
		public ulong uploadedBytes { get { return uploadHandler != null && uploadHandler.data != null && isDone ? (ulong)uploadHandler.data.Length : 0UL; } }

		public Result result
		{
			get
			{
				if (!isDone) return Result.InProgress;
				if (m_Transfer.networkError) return Result.ConnectionError;
				if (m_Transfer.responseCode >= 400) return Result.ProtocolError;
				return Result.Success;
			}
		}

		public void SetRequestHeader(string name, string value)
		{
			if (!isModifiable) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify request headers");
			m_Headers[name] = value;
		}

		public string GetRequestHeader(string name)
		{
			string v;
			return m_Headers.TryGetValue(name, out v) ? v : string.Empty;
		}

		public string GetResponseHeader(string name)
		{
			if (!isDone) return null;
			string v;
			return m_Transfer.responseHeaders.TryGetValue(name, out v) ? v : null;
		}

		public Dictionary<string, string> GetResponseHeaders()
		{
			if (!isDone) return null;
			return new Dictionary<string, string>(m_Transfer.responseHeaders, StringComparer.OrdinalIgnoreCase);
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
			m_Operation = new UnityWebRequestAsyncOperation();
			m_Operation.webRequest = this;
			Dictionary<string, string> headers = new Dictionary<string, string>(m_Headers, StringComparer.OrdinalIgnoreCase);
			byte[] body = null;
			if (uploadHandler != null)
			{
				body = uploadHandler.data ?? new byte[0];
				if (!headers.ContainsKey("Content-Type")) headers["Content-Type"] = uploadHandler.contentType ?? "application/octet-stream";
			}
			HttpTransfer transfer = new HttpTransfer();
			m_Transfer = transfer;
			if (downloadHandler != null) downloadHandler.m_Transfer = transfer;
			transfer.Start(url, method, body, headers, timeout);
			return m_Operation;
		}

		// Deprecated name of SendWebRequest.
		public AsyncOperation Send() { return SendWebRequest(); }

		public void Abort()
		{
			if (m_Transfer != null) m_Transfer.MarkAborted();
		}

		public void Dispose()
		{
			if (m_Transfer != null && !m_Transfer.isDone) m_Transfer.MarkAborted();
			if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
			if (disposeUploadHandlerOnDispose && uploadHandler != null) uploadHandler.Dispose();
		}

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
		}

		public static UnityWebRequest Delete(string uri)
		{
			return new UnityWebRequest(uri, kHttpVerbDELETE);
		}

		public static UnityWebRequest Head(string uri)
		{
			return new UnityWebRequest(uri, kHttpVerbHEAD);
		}

		public static UnityWebRequest Put(string uri, byte[] bodyData)
		{
			return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
		}

		public static UnityWebRequest Put(string uri, string bodyData)
		{
			return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? string.Empty));
		}

		// The string is sent URL-encoded as application/x-www-form-urlencoded, as Unity does.
		public static UnityWebRequest Post(string uri, string postData)
		{
			byte[] payload = string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(WWW.EscapeURL(postData));
			UploadHandlerRaw upload = new UploadHandlerRaw(payload);
			upload.contentType = "application/x-www-form-urlencoded";
			return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
		}

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UnityWebRequest request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
			if (formData != null)
			{
				UploadHandlerRaw upload = new UploadHandlerRaw(formData.data);
				request.uploadHandler = upload;
				foreach (KeyValuePair<string, string> h in formData.headers)
				{
					if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) upload.contentType = h.Value;
					else request.SetRequestHeader(h.Key, h.Value);
				}
			}
			return request;
		}

		public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
		{
			WWWForm form = new WWWForm();
			if (formFields != null) foreach (KeyValuePair<string, string> f in formFields) form.AddField(f.Key, f.Value);
			return Post(uri, form);
		}

		public static string EscapeURL(string s) { return WWW.EscapeURL(s); }
		public static string UnEscapeURL(string s) { return WWW.UnEscapeURL(s); }
	}

	public static class UnityWebRequestTexture
	{
		public static UnityWebRequest GetTexture(string uri)
		{
			return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null);
		}

		/// <summary>
		/// The nonReadable argument is dropped and the call gives the same request as the
		/// one-argument overload; in Unity, true makes the resulting texture non-readable.
		/// </summary>
		public static UnityWebRequest GetTexture(string uri, bool nonReadable)
		{
			return GetTexture(uri);
		}
	}
}

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly List<string> m_Names = new List<string>();
		private readonly List<byte[]> m_Values = new List<byte[]>();
		private readonly List<string> m_FileNames = new List<string>();
		private readonly List<string> m_Types = new List<string>();
		private readonly string m_Boundary = "----UnityForm" + Guid.NewGuid().ToString("N").Substring(0, 24);
		private bool m_ContainsFiles;

		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }

		public void AddField(string fieldName, string value, Encoding e)
		{
			m_Names.Add(fieldName);
			m_FileNames.Add(null);
			m_Values.Add(e.GetBytes(value ?? string.Empty));
			m_Types.Add("text/plain; charset=\"" + e.WebName + "\"");
		}

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_ContainsFiles = true;
			m_Names.Add(fieldName);
			m_FileNames.Add(fileName ?? fieldName + ".dat");
			m_Values.Add(contents ?? new byte[0]);
			m_Types.Add(mimeType ?? "application/octet-stream");
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_ContainsFiles ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				if (!m_ContainsFiles)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < m_Names.Count; i++)
					{
						if (i > 0) sb.Append('&');
						sb.Append(WWW.EscapeURL(m_Names[i]));
						sb.Append('=');
						sb.Append(WWW.EscapeURL(Encoding.UTF8.GetString(m_Values[i])));
					}
					return Encoding.UTF8.GetBytes(sb.ToString());
				}
				using (MemoryStream ms = new MemoryStream())
				{
					for (int i = 0; i < m_Names.Count; i++)
					{
						StringBuilder part = new StringBuilder();
						part.Append("--").Append(m_Boundary).Append("\r\n");
						part.Append("Content-Type: ").Append(m_Types[i]).Append("\r\n");
						part.Append("Content-disposition: form-data; name=\"").Append(m_Names[i]).Append('"');
						if (m_FileNames[i] != null) part.Append("; filename=\"").Append(m_FileNames[i]).Append('"');
						part.Append("\r\n\r\n");
						byte[] head = Encoding.UTF8.GetBytes(part.ToString());
						ms.Write(head, 0, head.Length);
						ms.Write(m_Values[i], 0, m_Values[i].Length);
						ms.Write(new byte[] { 13, 10 }, 0, 2);
					}
					byte[] tail = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
					ms.Write(tail, 0, tail.Length);
					return ms.ToArray();
				}
			}
		}
	}

	// WWW: a GET, or a POST when post data is given; a coroutine may yield it (it waits until isDone).
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private readonly HttpTransfer m_Transfer = new HttpTransfer();
		private Texture2D m_Texture;

		public WWW(string url)
		{
			this.url = url;
			m_Transfer.Start(url, "GET", null, null, 0);
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			m_Transfer.Start(url, "POST", form.data, form.headers, 0);
		}

		public WWW(string url, byte[] postData)
		{
			this.url = url;
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers["Content-Type"] = "application/x-www-form-urlencoded";
			m_Transfer.Start(url, postData == null ? "GET" : "POST", postData, headers, 0);
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Dictionary<string, string> h = new Dictionary<string, string>(headers ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase);
			if (postData != null && !h.ContainsKey("Content-Type")) h["Content-Type"] = "application/x-www-form-urlencoded";
			m_Transfer.Start(url, postData == null ? "GET" : "POST", postData, h, 0);
		}

		public string url { get; private set; }
		public bool isDone { get { return m_Transfer.isDone; } }
		public float progress { get { return m_Transfer.downloadProgress; } }
		/// <summary>
		/// This value is only ever 0 while the transfer runs and 1 once it is done, unlike Unity's
		/// WWW, which reports the fraction uploaded.
		/// </summary>
		public float uploadProgress { get { return isDone ? 1f : 0f; } }
		public int bytesDownloaded { get { return (int)m_Transfer.downloadedBytes; } }
		public override bool keepWaiting { get { return !isDone; } }

		// Unity's WWW leaves error null on success; an HTTP error reads like "404 Not Found".
		public string error
		{
			get
			{
				if (!isDone) return null;
				string e = m_Transfer.error;
				if (e != null && e.StartsWith("HTTP/1.1 ")) return e.Substring(9);
				return e;
			}
		}

		public byte[] bytes { get { return isDone ? m_Transfer.data : new byte[0]; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(m_Transfer.data) : string.Empty; } }

		public Dictionary<string, string> responseHeaders
		{
			get { return isDone ? new Dictionary<string, string>(m_Transfer.responseHeaders, StringComparer.OrdinalIgnoreCase) : new Dictionary<string, string>(); }
		}

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					m_Texture = new Texture2D(2, 2);
					if (isDone) m_Texture.LoadImage(m_Transfer.data);
				}
				return m_Texture;
			}
		}

		/// <summary>
		/// This gives the same readable texture object as the texture property, whereas Unity's WWW
		/// returns a separate texture that scripts cannot read back.
		/// </summary>
		public Texture2D textureNonReadable { get { return texture; } }

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (tex != null && isDone) tex.LoadImage(m_Transfer.data);
		}

		public void Dispose()
		{
			if (!m_Transfer.isDone) m_Transfer.MarkAborted();
		}

		public static string EscapeURL(string s)
		{
			if (s == null) return null;
			// Unity escapes as application/x-www-form-urlencoded: a space becomes '+'.
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(((int)b).ToString("x2"));
			}
			return sb.ToString();
		}

		public static string UnEscapeURL(string s)
		{
			if (s == null) return null;
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}
	}
}
