// Stand-in for the engine (UnityEngine): Time, game time advanced by EngineHost.Frame (1/60 s a
// frame, scaled by timeScale; fixed steps of fixedDeltaTime).
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeValue;
		internal static double levelLoadTime;
		internal static float frameDelta = 1f / 60f;
		internal static bool inFixed;
		static float scale = 1f;
		static float fixedDelta = 0.02f;

		public static int frameCount { get; internal set; }

		// Inside FixedUpdate this is the fixed step, as in the engine.
		public static float deltaTime { get { return inFixed ? fixedDelta : frameDelta; } }

		public static float fixedDeltaTime
		{
			get { return fixedDelta; }
			set { fixedDelta = value; }
		}

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		public static float time { get { return (float)timeValue; } }

		public static float timeSinceLevelLoad { get { return (float)(timeValue - levelLoadTime); } }

		internal static void Reset()
		{
			timeValue = 0;
			levelLoadTime = 0;
			frameDelta = 1f / 60f;
			inFixed = false;
			scale = 1f;
			fixedDelta = 0.02f;
			frameCount = 0;
		}
	}
}
