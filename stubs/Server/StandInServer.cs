// Stand-in for the game's server: a game's server is not rebuilt here. This plain stand-in answers
// the client's requests on this machine: HTTP on 127.0.0.1 on the ports the client picks per code
// range, bodies decrypted and encrypted as the client does, every reply in the envelope
// {"ret","error","data"} with the fields the client reads. What a reply reports follows from the
// request and from the player's state kept here (balances, inventory, levels, energy ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServerStandIn
{
	public sealed partial class StandInServer : IDisposable
	{
		/// <summary>The ports the client sends to, by code range (RF2Facebook_Json.Requests.cs).</summary>
		public static readonly int[] Ports = { 13000, 13001, 13202, 13303, 13404, 13005, 13006, 13007 };

		public const string Address = "127.0.0.1";

		readonly HttpListener listener = new HttpListener();
		readonly string key;
		readonly object gate = new object();
		readonly Store store;
		readonly Catalog catalog;
		readonly Random random;
		Task loop;

		readonly List<int> answered = new List<int>();

		/// <summary>Every request code answered so far, in order.</summary>
		public int[] Answered
		{
			get { lock (gate) return answered.ToArray(); }
		}

		/// <param name="itemDataFolder">The game's item tables (Resources/Data/ItemData), for prices and gear.</param>
		/// <param name="stateFile">Where the players' state is kept between runs; null keeps it in memory.</param>
		public StandInServer(string itemDataFolder, string stateFile = null, string key = Crypto.DefaultKey, int seed = 0)
		{
			this.key = key;
			catalog = new Catalog(itemDataFolder);
			store = new Store(stateFile);
			random = seed == 0 ? new Random() : new Random(seed);
			foreach (int port in Ports)
				listener.Prefixes.Add("http://" + Address + ":" + port + "/");
			// Each part of the game answers in its own file, in a method named Answer<Part>.
			foreach (System.Reflection.MethodInfo m in typeof(StandInServer).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
				if (m.Name.StartsWith("Answer", StringComparison.Ordinal) && m.Name != "Answer")
					areas.Add((Area)Delegate.CreateDelegate(typeof(Area), this, m));
		}

		public void Start()
		{
			listener.Start();
			loop = Task.Run(Serve);
		}

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener.GetContextAsync().ConfigureAwait(false); }
				catch (Exception) { return; }
				_ = Task.Run(() => Answer(ctx));
			}
		}

		void Answer(HttpListenerContext ctx)
		{
			string body;
			try
			{
				string path = ctx.Request.Url.AbsolutePath.Trim('/');
				if (path.EndsWith("review_flag_check.php", StringComparison.Ordinal))
				{
					body = ReviewCheck(ctx.Request.QueryString["uIndex"]);
				}
				else if (path.StartsWith("notice/", StringComparison.Ordinal))
				{
					body = "";   // a notice's image: a blank
				}
				else
				{
					string text;
					using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) text = r.ReadToEnd();
					int code = int.Parse(path);
					body = Crypto.Encrypt(Handle(code, Crypto.Decrypt(text, key)), key);
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("[stand-in server] " + ex.Message);
				body = Crypto.Encrypt(Envelope(0, null), key);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentType = "text/plain";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		/// <summary>Answers one request: the code and the decrypted JSON body; returns the reply JSON.</summary>
		public string Handle(int code, string json)
		{
			JsonObject req = Parse(json);
			lock (gate)
			{
				answered.Add(code);
				Account a = Find(req);
				Reply reply = Dispatch(code, new Request(req), a);
				store.Save();
				return Envelope(reply.Ret, reply.Data);
			}
		}

		/// <summary>Hand-built bodies may carry a float written with a comma ("fishwe":1,5).</summary>
		static JsonObject Parse(string json)
		{
			try { return JsonNode.Parse(json) as JsonObject ?? new JsonObject(); }
			catch (JsonException)
			{
				string fixedJson = System.Text.RegularExpressions.Regex.Replace(json, "(\"[A-Za-z0-9_]+\"\\s*:\\s*-?\\d+),(\\d+)(?=\\s*[,}])", "$1.$2");
				return JsonNode.Parse(fixedJson) as JsonObject ?? new JsonObject();
			}
		}

		static string Envelope(int ret, object data)
		{
			return JsonSerializer.Serialize(new Dictionary<string, object> { { "ret", ret }, { "error", 0 }, { "data", data } });
		}

		/// <summary>The player a request speaks for: by userIndex once logged in, before that by
		/// the social id, or the device id for a guest.</summary>
		Account Find(JsonObject req)
		{
			Request r = new Request(req);
			int index = r.Int("userIndex", -1);
			if (index > 0) return store.ByIndex(index);
			return null;
		}

		/// <summary>Forgets every player, the notices posted, the hot time set and the calendar's shift (between tests).</summary>
		public void Reset()
		{
			lock (gate)
			{
				store.Clear();
				answered.Clear();
				Notices.Clear();
				HotTime = null;
				DayShift = 0;
			}
		}

		public void Dispose()
		{
			try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
			try { loop?.Wait(1000); } catch (AggregateException) { }
		}

		/// <summary>The server's clock (Unix ms): the wall clock unless the host sets the game's.</summary>
		public Func<long> Clock = () => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

		long NowMs()
		{
			return Clock();
		}

		/// <summary>Rows keyed "0".."n-1", as the client's list replies are.</summary>
		static Dictionary<string, object> Rows<T>(IEnumerable<T> items)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			foreach (T item in items) d[d.Count.ToString()] = item;
			return d;
		}
	}

	public struct Reply
	{
		public int Ret;
		public object Data;

		public Reply(int ret, object data = null)
		{
			Ret = ret;
			Data = data;
		}
	}

	/// <summary>A request body with forgiving readers: numbers may come as numbers or strings.</summary>
	public sealed class Request
	{
		readonly JsonObject o;

		public Request(JsonObject o) { this.o = o; }

		public JsonObject Json { get { return o; } }

		public bool Has(string k) { return o.ContainsKey(k) && o[k] != null; }

		public string Str(string k, string def = "")
		{
			JsonNode n = o[k];
			if (n == null) return def;
			return n is JsonValue v && v.TryGetValue(out string s) ? s : n.ToJsonString();
		}

		public long Long(string k, long def = 0)
		{
			JsonNode n = o[k];
			if (n == null) return def;
			if (n is JsonValue v)
			{
				if (v.TryGetValue(out long l)) return l;
				if (v.TryGetValue(out double d)) return (long)d;
				if (v.TryGetValue(out string s) && double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) return (long)d;
			}
			return def;
		}

		public int Int(string k, int def = 0) { return (int)Long(k, def); }

		public float Float(string k, float def = 0f)
		{
			JsonNode n = o[k];
			if (n is JsonValue v)
			{
				if (v.TryGetValue(out double d)) return (float)d;
				if (v.TryGetValue(out string s) && float.TryParse(s.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) return f;
			}
			return def;
		}

		public int[] Ints(string k)
		{
			List<int> list = new List<int>();
			if (o[k] is JsonArray arr)
				foreach (JsonNode n in arr) list.Add(n == null ? 0 : (int)n.GetValue<double>());
			return list.ToArray();
		}
	}
}
