// Stand-in for the engine (UnityEngine): WWW, a real download (http, https, or file:// read from
// disk) with a 10 s timeout; a coroutine that yields it waits until it is done. A host whose name
// was not found is remembered for a minute, as a device's resolver caches the answer.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static readonly ConcurrentDictionary<string, (DateTime, string)> unknownHosts = new ConcurrentDictionary<string, (DateTime, string)>();

		readonly Task task;
		byte[] data;
		string err;

		public WWW(string url)
		{
			task = Task.Run(() => Download(url));
		}

		async Task Download(string address)
		{
			try
			{
				if (string.IsNullOrEmpty(address)) { err = "Empty URL"; return; }
				if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					data = File.ReadAllBytes(new Uri(address).LocalPath);
					return;
				}
				if (!address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					err = "Unsupported URL: " + address;
					return;
				}
				string host = new Uri(address).Host;
				(DateTime, string) unknown;
				if (unknownHosts.TryGetValue(host, out unknown) && DateTime.UtcNow - unknown.Item1 < TimeSpan.FromMinutes(1))
				{
					err = unknown.Item2;
					return;
				}
				try
				{
					using (HttpResponseMessage response = await client.GetAsync(address))
					{
						data = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode)
							err = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (HttpRequestException e) when (e.HttpRequestError == HttpRequestError.NameResolutionError)
				{
					err = e.Message;
					unknownHosts[host] = (DateTime.UtcNow, err);
				}
			}
			catch (TaskCanceledException) { err = "Request timeout"; }
			catch (Exception e) { err = e.Message; }
		}

		internal void WaitDone()
		{
			try { task.Wait(); }
			catch (Exception) { }
		}

		public string error
		{
			get
			{
				WaitDone();
				return err;
			}
		}

		public byte[] bytes
		{
			get
			{
				WaitDone();
				return data ?? new byte[0];
			}
		}

		public string text { get { return TextAsset.Decode(bytes); } }

		public Texture2D texture { get { return new Texture2D(2, 2); } }
	}
}
