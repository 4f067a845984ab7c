/*
 * Spins a wheel with the arrow keys and shows its spin speed on a material. Update adds torque
 * while a key is held, then reads the spin back to drive the _MotionAmount shader value.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
	private void Start()
	{
		this.m_Rigidbody = GetComponent<Rigidbody>();
		// Raises the spin cap so the wheel can reach the speeds that the /100 scaling below
		// expects.
		this.m_Rigidbody.maxAngularVelocity = 100f;
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
			this.m_Rigidbody.AddRelativeTorque(new Vector3(-1f * this.acceleration, 0f, 0f), ForceMode.VelocityChange);
		}
		else if (Input.GetKey(KeyCode.DownArrow))
		{
			this.m_Rigidbody.AddRelativeTorque(new Vector3(1f * this.acceleration, 0f, 0f), ForceMode.VelocityChange);
		}
		// Negated so forward spin from UpArrow gives a positive value, e.g. angularVelocity.x of
		// -50 gives 0.5, which is then clamped to 0.25.
		float motionAmount = -this.m_Rigidbody.angularVelocity.x / 100f;
		if (this.motionVectorRenderer)
		{
			this.motionVectorRenderer.material.SetFloat(ExampleWheelController.Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
		}
	}

	public float acceleration;

	public Renderer motionVectorRenderer;

	private Rigidbody m_Rigidbody;

	private static class Uniforms
	{
		/// <summary>
		/// The property ID is looked up once, so SetFloat does not hash the name every frame.
		/// </summary>
		internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
	}
}
