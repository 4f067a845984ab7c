// Stand-in for the vehicle physics kit (namespace BRIDAVEX): a plain car that drives its Rigidbody
// from throttle, brake, handbrake and steer inputs, its engine audio state, the follow camera, and
// the tire effect components (nothing to draw).
using System;
using UnityEngine;

namespace BRIDAVEX
{
	[RequireComponent(typeof(Rigidbody))]
	public class VehicleController : MonoBehaviour
	{
		const float Acceleration = 10f;
		const float TopSpeed = 45f;
		const float ReverseTopSpeed = 15f;
		const float BrakeDeceleration = 20f;
		const float RollingDrag = 2f;
		/// <summary>Yaw rate in degrees per second for each degree of steer, at 5 m/s and above.</summary>
		const float TurnRate = 3f;

		public float steerInput;
		public float throttleInput;
		public float brakeInput;
		public float handbrakeInput;
		public float maxSteerAngle = 30f;

		/// <summary>Forward speed in m/s, negative when reversing.</summary>
		public float speed;

		/// <summary>The heading on the ground plane, from the yaw alone.</summary>
		Vector3 FlatForward()
		{
			return Quaternion.Euler(0f, transform.eulerAngles.y, 0f) * Vector3.forward;
		}

		void FixedUpdate()
		{
			Rigidbody body = GetComponent<Rigidbody>();
			if (body.isKinematic)
			{
				speed = 0f;
				return;
			}
			float dt = Time.fixedDeltaTime;
			float throttle = Mathf.Clamp(throttleInput, -1f, 1f);
			float steer = Mathf.Clamp(steerInput, -1f, 1f);

			// Starts from the body's own forward speed, so pushes from elsewhere (nitro) count.
			speed = Vector3.Dot(body.velocity, FlatForward());
			if (throttle > 0f && speed < TopSpeed)
				speed = Math.Min(speed + throttle * Acceleration * dt, TopSpeed);
			else if (throttle < 0f && speed > -ReverseTopSpeed)
				speed = Math.Max(speed + throttle * Acceleration * dt, -ReverseTopSpeed);

			float slowDown = (Mathf.Clamp01(brakeInput) + Mathf.Clamp01(handbrakeInput)) * BrakeDeceleration;
			if (throttle == 0f)
				slowDown += RollingDrag;
			slowDown *= dt;
			if (Mathf.Abs(speed) <= slowDown)
				speed = 0f;
			else
				speed -= speed > 0f ? slowDown : -slowDown;

			// Turns faster with speed up to 5 m/s; reversing turns the other way.
			float yawRate = steer * maxSteerAngle * TurnRate * Mathf.Clamp01(Mathf.Abs(speed) / 5f);
			if (speed < 0f)
				yawRate = -yawRate;
			Vector3 e = transform.eulerAngles;
			transform.eulerAngles = new Vector3(e.x, e.y + yawRate * dt, e.z);

			body.velocity = FlatForward() * speed;
		}

		/// <summary>Sets the car upright on its heading and still, at its height.</summary>
		public void ResetVehicle()
		{
			Vector3 e = transform.eulerAngles;
			transform.eulerAngles = new Vector3(0f, e.y, 0f);
			Rigidbody body = GetComponent<Rigidbody>();
			body.velocity = Vector3.zero;
			body.angularVelocity = Vector3.zero;
			speed = 0f;
		}
	}

	public class VehicleAudio : MonoBehaviour
	{
		[Serializable]
		public class Engine
		{
			public float idleRpm = 800f;
			public float maxRpm = 6500f;
		}

		/// <summary>The top speed of each gear in m/s; gear 5 runs on above its top.</summary>
		static readonly float[] gearTopSpeeds = { 10f, 18f, 27f, 36f, 45f };

		public Engine engine = new Engine();

		public float EngineVolume;
		public float simulatedEngineRpm;
		public int simulatedGear = 1;

		void Update()
		{
			VehicleController vehicle = GetComponent<VehicleController>();
			if (vehicle == null)
				return;
			float s = Mathf.Abs(vehicle.speed);
			int gear = 1;
			while (gear < gearTopSpeeds.Length && s >= gearTopSpeeds[gear - 1])
				gear++;
			float low = gear > 1 ? gearTopSpeeds[gear - 2] : 0f;
			float ratio = Mathf.Clamp01((s - low) / (gearTopSpeeds[gear - 1] - low));
			simulatedGear = gear;
			simulatedEngineRpm = engine.idleRpm + ratio * (engine.maxRpm - engine.idleRpm);
			EngineVolume = Mathf.Clamp01(0.3f + 0.7f * Mathf.Abs(vehicle.throttleInput));
		}
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public float distance = 6f;
		public float height = 2f;

		/// <summary>Behind and above the target, looking along its heading.</summary>
		void LateUpdate()
		{
			if (target == null)
				return;
			Quaternion heading = Quaternion.Euler(0f, target.eulerAngles.y, 0f);
			transform.position = target.position - heading * Vector3.forward * distance + Vector3.up * height;
			transform.rotation = heading;
		}
	}

	public class TireMarksRenderer : MonoBehaviour
	{
	}

	public class TireParticleEmitter : MonoBehaviour
	{
	}
}
