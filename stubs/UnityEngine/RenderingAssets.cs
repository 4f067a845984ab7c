// Stand-in for the engine (UnityEngine): drawing assets as plain state — Material, Shader, Texture,
// Texture2D (LoadImage keeps the bytes and reads a PNG's or JPEG's size).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				shaders[name] = s;
			}
			return s;
		}

		public static int PropertyToID(string name)
		{
			int id;
			if (!ids.TryGetValue(name, out id))
			{
				id = ids.Count + 1;
				ids[name] = id;
			}
			return id;
		}
	}

	public class Material : Object
	{
		static readonly int ColorId = Shader.PropertyToID("_Color");

		internal Renderer owner;
		Dictionary<int, float> floats = new Dictionary<int, float>();
		Dictionary<int, Color> colors = new Dictionary<int, Color>();

		public Shader shader;
		public Texture mainTexture;

		Material() { }

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			mainTexture = source.mainTexture;
			floats = new Dictionary<int, float>(source.floats);
			colors = new Dictionary<int, Color>(source.colors);
			name = source.name;
		}

		public Color color
		{
			get { return GetColor(ColorId); }
			set { SetColor(ColorId, value); }
		}

		public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
		public void SetFloat(int nameID, float value) { floats[nameID] = value; }
		public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
		public float GetFloat(int nameID)
		{
			float f;
			return floats.TryGetValue(nameID, out f) ? f : 0f;
		}

		public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
		public void SetColor(int nameID, Color value) { colors[nameID] = value; }
		public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
		public Color GetColor(int nameID)
		{
			Color c;
			return colors.TryGetValue(nameID, out c) ? c : Color.white;
		}
	}

	public class Texture : Object
	{
		internal int widthValue;
		internal int heightValue;

		public int width { get { return widthValue; } }
		public int height { get { return heightValue; } }
	}

	public class Texture2D : Texture
	{
		byte[] data;

		Texture2D() { }

		public Texture2D(int width, int height)
		{
			widthValue = width;
			heightValue = height;
		}

		// Keeps the bytes; takes the size from a PNG or JPEG header when there is one.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			this.data = data;
			int w, h;
			if (ImageSize(data, out w, out h))
			{
				widthValue = w;
				heightValue = h;
			}
			return true;
		}

		public byte[] EncodeToPNG() { return data; }

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					int m = d[i + 1];
					if (m == 0xFF) { i++; continue; }
					int len = (d[i + 2] << 8) | d[i + 3];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}
}
