/*
 * Plays an engine sound from the vehicle's own state. Awake reads rpm limits from VehicleAudio.
 * Start builds a "Car" object holding a REV engine player, loads the engine model bytes for the
 * current output sample rate and starts it, logging any exception. Each frame, Update then copies
 * volume, throttle, rpm ratio and gear from VehicleAudio and VehicleController into that player.
 */
using System;
using System.Collections;
using UnityEngine;
using CrankcaseAudio.Unity;
using BRIDAVEX;
 

public class Newsound : MonoBehaviour {

GameObject car;
	public string enginName;
	public string errorMessage;
	public REVEnginePlayer engineSimulator;

	public VehicleController vehicleController;
	public VehicleAudio vehicleAudio;

	public float idleRPM = 0f;
	public float inverseMaxRPM = 0f;
	public float volume;





	void Awake ()
	{

		vehicleAudio = GetComponent <VehicleAudio> ();
		vehicleController = GetComponent <VehicleController> ();


		idleRPM = vehicleAudio.engine.idleRpm;
		// Storing the reciprocal turns each frame's division into a multiplication. For example, a
		// maxRpm of 8000 gives 0.000125, so 4000 rpm maps to 0.5 in Update.
		inverseMaxRPM = 1 / vehicleAudio.engine.maxRpm;

	}

		void Start()
	{
		try{
		LoadEngine(enginName);
		StartEngine();
		}catch(Exception e ){errorMessage = e.ToString();Debug.LogError(errorMessage);}
	}


	void Update()
	{

		if (engineSimulator) {

			// The volume field scales the vehicle's own engine volume, so a value of 0.5 halves
			// it.
			engineSimulator.Volume = vehicleAudio.EngineVolume * volume;
			// The absolute value makes a negative throttle input, such as reversing, still count
			// as throttle.
			engineSimulator.Throttle = Mathf.Abs (vehicleController.throttleInput);
			float rpmRatio = vehicleAudio.simulatedEngineRpm * inverseMaxRPM;
			
			engineSimulator.Rpm = rpmRatio;
			engineSimulator.Gear = vehicleAudio.simulatedGear;
		}
	}

	void LoadEngine(string enginName)
	{

		// The asset path depends on the output sample rate, for example engines/48000/name, so
		// each rate needs its own engine asset under Resources.
		string filePath = AudioSettings.outputSampleRate.ToString() + "/";
		
		// Removing any earlier car object first keeps a reload from leaving two engine players
		// playing.
		DestroyEngine();
		
		car =  new GameObject("Car");
		car.AddComponent<REVPhysicsSimulator> ();
		car.AddComponent<REVEnginePlayer> ();
		
		if (!car) 
		{
			throw new UnityException("Failed to instantiate Car class");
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
        
		// The bytes are already copied into an array, so unloading unused assets here does not
		// affect the data passed on below.
		Resources.UnloadUnusedAssets();
		engineSimulator.LoadModelFileData(bytes);




		
		
		engineSimulator.Volume = volume;
	}
	
	void StartEngine()
	{
		if (engineSimulator != null)
		{
			engineSimulator.StartEngine();
		}
	}
	
	void PauseEngine()
	{
		if (engineSimulator != null)
		{
			engineSimulator.PauseEngine();
		} 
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
			// The object is destroyed at once rather than at the end of the frame, so the new
			// "Car" created next does not overlap it.
			DestroyImmediate(car);
			car = null;
			engineSimulator = null;
		}
	}   
}
