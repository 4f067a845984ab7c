/*
 * Turns emission on for every child particle system for a short burst. Awake collects the systems,
 * Start caches their emission modules, and DoFlameAnimation restarts a coroutine that enables
 * emission on each one, waits until flameTime passes 0.3 s, and then disables emission again.
 */
using UnityEngine;
using System.Collections;

public class ExhaustFire : MonoBehaviour {
	public Color flameColor = Color.red;
	private ParticleSystem[] flames;
	private ParticleSystem.EmissionModule[] subEmissions;
	private float flameTime;
    private int exhaustCount;

	void Awake () 
	{
		flames = GetComponentsInChildren<ParticleSystem>();
        exhaustCount = flames.Length;
    }

	void Start()
	{
		subEmissions = new ParticleSystem.EmissionModule[flames.Length];

		for (int e = 0; e < exhaustCount; e++)
		{
			// The module is a handle to the child system, so setting enabled on the stored copy
			// switches that system's emission.
			subEmissions [e] = flames [e].emission;

        }
	}

	public void DoFlameAnimation () 
	{
		// A new burst replaces one still running, so it gets its full 0.3 s.
		StopAllCoroutines();
		flameTime = 0;
		StartCoroutine(DoFlameAnimationAnim());
	}
	
	IEnumerator DoFlameAnimationAnim () 
	{
		if(! flames[0] == true)
		{
			yield return null;
		}

		for (int e = 0; e < exhaustCount; e++)
		{
			subEmissions [e].enabled = true;
		}

		// flameTime starts at 0 and grows by each frame's deltaTime, so the loop ends on the first
		// frame past 0.3 s. At 60 fps that takes about 19 frames.
		while (flameTime <= 0.3f)
		{
			flameTime += Time.deltaTime;
			yield return null;
		}
		flameTime = 0;

		
		for (int e = 0; e < exhaustCount; e++)
		{
			subEmissions [e].enabled = false;
		}
	}
}
