// Stand-in for the engine (UnityEngine): WWW, a real download (http, https, or file:// read from
// disk) with a 10 s timeout; a coroutine that yields it waits until it is done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly Task task;
		byte[] data;
		string err;

		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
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
				using (HttpResponseMessage response = await client.GetAsync(address))
				{
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						err = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (TaskCanceledException) { err = "Request timeout"; }
			catch (Exception e) { err = e.Message; }
		}

		public bool isDone { get { return task.IsCompleted; } }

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

		public string text
		{
			get
			{
				byte[] b = bytes;
				using (StreamReader reader = new StreamReader(new MemoryStream(b), Encoding.UTF8, true))
					return reader.ReadToEnd();
			}
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				byte[] b = bytes;
				if (b.Length > 0) t.LoadImage(b);
				return t;
			}
		}
	}
}
