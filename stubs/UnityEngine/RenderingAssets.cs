// Stand-in for the engine (UnityEngine): drawing assets as plain state — Material, Shader, Texture,
// Texture2D.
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
			// An unknown name makes a new blank shader here, unlike Unity, where Find returns null
			// for a shader it does not have.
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

		public void SetFloat(int nameID, float value) { floats[nameID] = value; }

		public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
		void SetColor(int nameID, Color value) { colors[nameID] = value; }
		Color GetColor(int nameID)
		{
			Color c;
			return colors.TryGetValue(nameID, out c) ? c : Color.white;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored, and the texture holds no pixels.
		/// </summary>
		public Texture2D(int width, int height) { }
	}
}
