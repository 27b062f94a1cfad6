// Stand-in for the Unity engine: WWW doing real HTTP (GET, or POST when there is a body), and WWWForm.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		static int inFlight;

		readonly Task task;
		byte[] body;
		string errorText;

		internal static int InFlight { get { return inFlight; } }

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, Resolve(url));
			if (postData != null) request.Content = new ByteArrayContent(postData);
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
					if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					else
						request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			}
			Interlocked.Increment(ref inFlight);
			task = Send(request);
		}

		static Dictionary<string, string> hosts;

		/// <summary>Applies the hosts setting (the file "hosts" beside the program) to the URL's host.</summary>
		static string Resolve(string url)
		{
			if (hosts == null)
			{
				hosts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				string file = System.IO.Path.Combine(AppContext.BaseDirectory, "hosts");
				if (System.IO.File.Exists(file))
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						string[] parts = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 1; i < parts.Length; i++) hosts[parts[i]] = parts[0];
					}
			}
			Uri uri;
			string target;
			// Unlike Unity's WWW, an absolute URL whose host is named in the hosts file goes to
			// the first field of that line, with its port when that field is written host:port.
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !hosts.TryGetValue(uri.Host, out target)) return url;
			UriBuilder b = new UriBuilder(uri);
			string[] hp = target.Split(':');
			b.Host = hp[0];
			if (hp.Length > 1) b.Port = int.Parse(hp[1]);
			return b.Uri.ToString();
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception ex)
			{
				errorText = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
				body = new byte[0];
			}
			finally
			{
				Interlocked.Decrement(ref inFlight);
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }

		public string error
		{
			get { Wait(); return errorText; }
		}

		public byte[] bytes
		{
			get { Wait(); return body; }
		}

		public string text
		{
			get { Wait(); return new System.Text.UTF8Encoding(false).GetString(body); }
		}

		public Texture2D texture
		{
			// Only the size read from a PNG or JPEG header is kept, with no pixels, where Unity
			// decodes the image.
			get { Wait(); return Texture2D.FromBytes(body); }
		}

		void Wait()
		{
			task.Wait();
		}

		/// <summary>
		/// This does nothing, so a request still running carries on, unlike Unity's WWW, which
		/// aborts it.
		/// </summary>
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly string boundary = "----WWWFormBoundary" + Guid.NewGuid().ToString("N");
		readonly List<byte[]> parts = new List<byte[]>();

		public void AddField(string fieldName, string value)
		{
			Part("Content-Disposition: form-data; name=\"" + fieldName + "\"\r\n\r\n", System.Text.Encoding.UTF8.GetBytes(value));
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			Part("Content-Disposition: form-data; name=\"" + fieldName + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n", contents);
		}

		void Part(string head, byte[] content)
		{
			parts.Add(System.Text.Encoding.UTF8.GetBytes("--" + boundary + "\r\n" + head));
			parts.Add(content);
			parts.Add(System.Text.Encoding.UTF8.GetBytes("\r\n"));
		}

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "multipart/form-data; boundary=" + boundary } }; }
		}

		public byte[] data
		{
			get
			{
				List<byte> all = new List<byte>();
				foreach (byte[] p in parts) all.AddRange(p);
				all.AddRange(System.Text.Encoding.UTF8.GetBytes("--" + boundary + "--\r\n"));
				return all.ToArray();
			}
		}
	}
}
