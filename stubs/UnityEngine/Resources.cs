// Stand-in for the engine (UnityEngine): Resources (text files under the output's Resources/
// folder, or the prefabs the host registered) and TextAsset.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] data) { this.data = data; }

		public byte[] bytes { get { return data; } }

		public string text { get { return Decode(data); } }

		// UTF-8 text, or whatever its byte-order mark says.
		internal static string Decode(byte[] data)
		{
			using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
				return reader.ReadToEnd();
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (path == null) return null;
			string file = FindFile(path);
			if (file != null)
			{
				TextAsset asset = new TextAsset(File.ReadAllBytes(file));
				asset.name = Path.GetFileNameWithoutExtension(file);
				return asset;
			}
			return EngineHost.LoadPrefab(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		public static void UnloadUnusedAssets() { }

		// The file at path (no extension; any extension matches) under <output>/Resources/.
		static string FindFile(string path)
		{
			string rel = path.Replace('\\', '/').Trim('/');
			int slash = rel.LastIndexOf('/');
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (slash >= 0) dir = Path.Combine(dir, rel.Substring(0, slash).Replace('/', Path.DirectorySeparatorChar));
			string name = rel.Substring(slash + 1);
			if (name.Length == 0 || !Directory.Exists(dir)) return null;
			string loose = null;
			foreach (string f in Directory.GetFiles(dir))
			{
				string fileName = Path.GetFileName(f);
				string bare = Path.GetFileNameWithoutExtension(f);
				if (fileName == name || bare == name) return f;
				if (loose == null && (string.Equals(fileName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(bare, name, StringComparison.OrdinalIgnoreCase)))
					loose = f;
			}
			return loose;
		}
	}
}
