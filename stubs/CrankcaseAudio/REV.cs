// Stand-in for Crankcase REV (CrankcaseAudio.Unity): the engine-sound player and the engine physics
// simulator that Newsound and Newsound1 drive. No sound is made; the simulator turns throttle and
// brake into velocity, rpm and gear.
using CrankcaseAudio.Wrappers;
using UnityEngine;

namespace CrankcaseAudio.Unity
{
	/// <summary>The physics part of a loaded engine model.</summary>
	public class PhysicsControlData
	{
	}

	public class REVEnginePlayer : MonoBehaviour
	{
		public float Volume { get; set; }
		public float Throttle { get; set; }
		/// <summary>Engine speed as a 0..1 ratio.</summary>
		public float Rpm { get; set; }
		public int Gear { get; set; }
		public float Velocity { get; set; }
		public bool Running { get; private set; }
		public PhysicsControlData PhysicsControlData { get; private set; }

		public float VisualRpm
		{
			get { return Rpm; }
		}

		/// <summary>Any model bytes load (even none); null is the null-model error.</summary>
		public void LoadModelFileData(byte[] data)
		{
			if (data == null)
				throw new UnityException("Engine model failed to load: " + ModelFixupError.ModelFixupError_NullModel);
			PhysicsControlData = new PhysicsControlData();
		}

		public void StartEngine()
		{
			Running = true;
		}

		public void PauseEngine()
		{
			Running = false;
		}
	}

	public class REVPhysicsSimulator : MonoBehaviour
	{
		public struct PhysicsUpdateParams
		{
			public float Throttle;
			public float Break;
		}

		public struct PhysicsOutputParameters
		{
			public float Throttle;
			public float Velocity;
			public float Rpm;
			public int Gear;
		}

		const float Acceleration = 12f;
		const float BrakeDeceleration = 30f;
		const float Drag = 2f;
		const float GearBand = 12f;
		const int Gears = 5;

		PhysicsControlData controlData;
		bool running;
		PhysicsOutputParameters output = new PhysicsOutputParameters { Gear = 1 };

		public PhysicsUpdateParams UpdateParams { get; set; }

		public PhysicsOutputParameters OutputParams
		{
			get { return output; }
		}

		public void LoadWithPhysicsControlData(PhysicsControlData data)
		{
			controlData = data;
		}

		public void StartEngine()
		{
			running = true;
		}

		public void PauseEngine()
		{
			running = false;
		}

		/// <summary>Velocity rises with throttle and falls with brake and drag; gear by velocity band.</summary>
		void Update()
		{
			if (!running || controlData == null)
				return;
			float throttle = Mathf.Clamp01(UpdateParams.Throttle);
			float brake = Mathf.Clamp01(UpdateParams.Break);
			float velocity = output.Velocity + (throttle * Acceleration - brake * BrakeDeceleration - Drag) * Time.deltaTime;
			velocity = Mathf.Clamp(velocity, 0f, GearBand * Gears);
			int gear = Mathf.Clamp(Mathf.FloorToInt(velocity / GearBand) + 1, 1, Gears);
			output.Throttle = throttle;
			output.Velocity = velocity;
			output.Gear = gear;
			output.Rpm = Mathf.Clamp01((velocity - (gear - 1) * GearBand) / GearBand);
		}
	}
}
