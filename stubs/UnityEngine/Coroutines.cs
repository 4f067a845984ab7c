// Stand-in for the engine (UnityEngine): YieldInstruction, WaitForSeconds and Coroutine; EngineHost
// steps coroutines each frame.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeAt;
		internal bool done;

		internal Coroutine() { }
	}
}
