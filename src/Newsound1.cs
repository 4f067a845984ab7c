/*
 * Plays a short engine rev each time this object is enabled. OnEnable creates a "Car" object with
 * a REV physics simulator and engine player, loads and starts them, and holds full throttle until
 * enginestop runs 1.3 s later. Every frame, Update turns the enginestart flag into throttle and
 * brake for the physics simulator and copies its output throttle, velocity, rpm and gear into the
 * engine player. The physics simulator therefore drives the sound, and it needs the engine's
 * control data loaded first.
 */
using System;
using System.Collections;
using UnityEngine;

using CrankcaseAudio.Unity;




public class Newsound1 : MonoBehaviour {

GameObject car;
	public string enginName;
	public string errorMessage;
	public float volume = 0.0f;
	private REVPhysicsSimulator physicsSimulator;
	private REVEnginePlayer engineSimulator;
	

	bool EngineRunning=false;
	float throttleSlider;
    public bool enginestart;
    float breaking;
    float throttle;
	  void OnEnable(){
        enginestart = true;
        // The stop is scheduled before loading, so it still runs if LoadEngine throws.
        Invoke("enginestop",1.3f);
        try{
		LoadEngine(enginName);
		StartEngine();
         }catch(Exception e ){errorMessage = e.ToString();Debug.LogError(errorMessage);}
	}
    void enginestop()
    {
        enginestart = false;
        // Throttle is already 0 and brake 1 at this point, so the engine winds down during the
        // one-second delay before the object goes.
        Destroy(car,1f);
    }
    void OnDisable()
    {
        // A stop scheduled by the last OnEnable must not cut the next rev short.
        CancelInvoke();
        // Destroying at once keeps a disabled object from playing sound. The next OnEnable then
        // builds a fresh car through LoadEngine.
        if (car != null)
        {
            DestroyImmediate(car);
        }
    }
	void Start()
	{

	}
	
	void Update()
	{
        if (enginestart == true)
        {
            // throttleSlider only ever holds 1 or 0 here, which UpdateThrottle turns into full
            // throttle or full brake.
            throttleSlider = 1;
        }
        else
        {
            throttleSlider = 0;
        }
		
		UpdateThrottle();
        
        // Unity's bool conversion treats a destroyed component as false, so this block stops once
        // enginestop's delayed Destroy has run.
        if (physicsSimulator)
		{	
			REVPhysicsSimulator.PhysicsOutputParameters outputParams = physicsSimulator.OutputParams;
			engineSimulator.Throttle = outputParams.Throttle;
			engineSimulator.Velocity = outputParams.Velocity;
			engineSimulator.Rpm = outputParams.Rpm;
			engineSimulator.Gear = outputParams.Gear;
		}
	}
	
	void UpdateThrottle()
	{
		// The two checks split on zero: 1 gives throttle 1 and brake 0, while 0 gives throttle 0
		// and brake 1.
		if (throttleSlider <= 0.0f)
		{
            breaking = 1;
			throttle = 0.0f;
		}
		
		if (throttleSlider > 0.0f)
		{
			throttle = throttleSlider;
            breaking = 0;
		}
		
		if (physicsSimulator != null)
		{
			// A new parameter struct is assigned each frame, so throttle and brake always reach
			// the simulator as a pair.
			REVPhysicsSimulator.PhysicsUpdateParams parameters = new REVPhysicsSimulator.PhysicsUpdateParams();
			parameters.Throttle = throttle;
			parameters.Break =breaking;
			physicsSimulator.UpdateParams = parameters;
			float visualRpm = engineSimulator.VisualRpm;        
		}
		
	}
	
	void LoadEngine(string enginName)
	{

		// Same path rule: engines/<sample rate>/<name>.
		string filePath = AudioSettings.outputSampleRate.ToString() + "/";
		
		DestroyEngine();
		
		car =  new GameObject("Car");
		car.AddComponent<REVPhysicsSimulator> ();
		car.AddComponent<REVEnginePlayer> ();
		
		if (!car) 
		{
			throw new UnityException("Failed to instantiate Car class");
		} 
		
		physicsSimulator = car.GetComponentInChildren <REVPhysicsSimulator>();
		if (!physicsSimulator)
		{
			throw new UnityException("Failed to instantiate REVPhysicsSimulator class");
		} 
		
		
		
		engineSimulator = car.GetComponentInChildren <REVEnginePlayer>();
		if (!engineSimulator)
		{
			throw new UnityException("Failed to instantiate REVEnginePlayer class");
		}  
		
		
		string path = "engines/" + filePath +enginName ;
		Debug.Log("Load Engine: " + path);


		byte[] bytes = null;
		TextAsset textAsset = Resources.Load<TextAsset>(path);
		if (textAsset == null)
			throw new UnityException("No asset:" + path);
		bytes = textAsset.bytes;
        
		Resources.UnloadUnusedAssets();
		engineSimulator.LoadModelFileData(bytes);




		
		
		engineSimulator.Volume = volume;
		
		// Loading the engine model's control data lets the physics simulator produce rpm and gear
		// values that match the loaded sound model.
		if (engineSimulator.PhysicsControlData != null)
		{
			physicsSimulator.LoadWithPhysicsControlData(engineSimulator.PhysicsControlData);
		}
		
		// The engine counts as stopped until StartEngine runs.
		EngineRunning = false;
	}
	
	/// <summary>
	/// The physics simulator starts before the engine player, so the first Update already has
	/// outputs to copy.
	/// </summary>
	void StartEngine()
	{
		if (physicsSimulator != null)
		{
			physicsSimulator.StartEngine();
		}
		if (engineSimulator != null)
		{
			engineSimulator.StartEngine();
		}
		EngineRunning=true;
	}
	
	void PauseEngine()
	{
		if (physicsSimulator != null)
		{
			physicsSimulator.PauseEngine();
		} 
		if (engineSimulator != null)
		{
			engineSimulator.PauseEngine();
		} 
		EngineRunning=false;
	}
	
	IEnumerator WaitForCarToDestroy()
	{
		print("Waiting until car is ready");
		yield return new WaitForSeconds(0.1f);
	}
	
	void DestroyEngine()
	{
		if (car != null)
		{
			// Clearing both simulator references along with the object keeps later null checks
			// from reaching destroyed components.
			DestroyImmediate(car);
			car = null;
			physicsSimulator = null;
			engineSimulator = null;
		}
		
		EngineRunning = false;
	}   
}
