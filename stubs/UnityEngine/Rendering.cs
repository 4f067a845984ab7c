// Stand-in for the engine (UnityEngine): drawing components as plain state — Renderer, MeshRenderer,
// LineRenderer, TextMesh, Projector, LensFlare, ParticleSystem, ParticleCollisionEvent, Animator.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material;

		// The first read gives this renderer its own copy of its material, as the engine does.
		public Material material
		{
			get
			{
				if (m_Material == null) m_Material = new Material(Shader.Find("Standard"));
				else if (!ReferenceEquals(m_Material.owner, this)) m_Material = new Material(m_Material);
				m_Material.owner = this;
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
		public Color startColor = Color.white;
		public Color endColor = Color.white;

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Projector : Behaviour
	{
		Material m_Material;

		// Shared, as the engine's projector material is; a blank one if none was set.
		public Material material
		{
			get
			{
				if (m_Material == null) m_Material = new Material(Shader.Find("Projector/Light"));
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class LensFlare : Behaviour
	{
		public Color color = Color.white;
		public float brightness = 1f;
	}

	public class ParticleSystem : Component
	{
		internal bool emissionEnabled = true;

		public EmissionModule emission { get { return new EmissionModule(this); } }

		// A handle on its system: setting enabled writes through.
		public struct EmissionModule
		{
			ParticleSystem system;

			internal EmissionModule(ParticleSystem system) { this.system = system; }

			public bool enabled
			{
				get { return system.emissionEnabled; }
				set { system.emissionEnabled = value; }
			}
		}
	}

	public struct ParticleCollisionEvent
	{
	}

	// Nothing reads an animation's state here, so Play does nothing.
	public class Animator : Behaviour
	{
		public void Play(string stateName) { }

		public void Play(string stateName, int layer, float normalizedTime) { }
	}
}
