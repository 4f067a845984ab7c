// Stand-in for the engine (UnityEngine): YieldInstruction, WaitForSeconds and Coroutine; EngineHost
// steps coroutines each frame.
using System.Collections;
using System.Collections.Generic;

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
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal int resumeFrame;
		internal double resumeAt;
		internal Coroutine waitFor;
		internal bool done;

		internal Coroutine() { }
	}
}
