// The host's part: the 100 career levels, their scenes, mission texts and mission rules.
using UnityEngine;

public static class Levels
{
	/// <summary>The level scenes, in the order of the SelLevel indexes that QuickPlayUnlock_ gives them.</summary>
	public static readonly string[] SceneNames = { "India", "Rome", "Usa", "London", "Japan", "Dubai", "France", "Ship" };

	public const int Count = 100;

	/// <summary>Mission texts and scene names, one entry per level.</summary>
	public static void FillTasks(TasksAll t)
	{
		t.Task1_text = new string[Count];
		t.Task2_text = new string[Count];
		t.SceneName = new string[Count];
		DriftMaker[] m = Makers();
		for (int i = 0; i < Count; i++)
		{
			DriftMaker d = m[i];
			t.SceneName[i] = SceneNames[i % SceneNames.Length];
			switch (i % 5)
			{
				case 0:
					t.Task1_text[i] = "Drift " + d.ContinousmaxDrift * 5 + " points";
					t.Task2_text[i] = "Finish with " + d.remaintime + " seconds left";
					break;
				case 1:
					t.Task1_text[i] = "Edge drift " + d.continousmaxEdgeDrift + " points";
					t.Task2_text[i] = "Hit no more than " + d.hitallowed + " times";
					break;
				case 2:
					t.Task1_text[i] = "Drift " + d.DriftSeconds + " seconds without a break";
					t.Task2_text[i] = "Cross the finish at speed " + d.FineshSpeedCheck + " or more";
					break;
				case 3:
					t.Task1_text[i] = "Drift " + d.ContinousmaxDrift * 5 + " points in one drift";
					t.Task2_text[i] = "Reach speed " + d.reachmaxspeed;
					break;
				default:
					t.Task1_text[i] = "Drift " + d.ContinousmaxDrift * 5 + " points";
					t.Task2_text[i] = "Edge drift " + d.continousmaxEdgeDrift + " points in one drift";
					break;
			}
		}
	}

	/// <summary>
	/// New level entries for driftchecker.dmaker (its Awake multiplies the drift targets by 5).
	/// Levels 0 to 4 each set a different rule, the rest repeat them with targets a little higher:
	/// 0 drift points + time left, 1 edge drift + hits allowed, 2 drift seconds + speed at the
	/// finish, 3 drift points in one drift + top speed, 4 drift points + edge points in one edge drift.
	/// </summary>
	public static DriftMaker[] Makers()
	{
		DriftMaker[] all = new DriftMaker[Count];
		for (int i = 0; i < Count; i++)
		{
			int step = i / 5;
			DriftMaker d = new DriftMaker();
			d.currentlap = 1;
			d.Totallap = 2;
			d.timermins = 2;
			d.timersec = (i % 4) * 10;
			// Level_Cmpt runs the hit check at every finish: without the hit rule no hit count meets it.
			d.hitallowed = -1;
			switch (i % 5)
			{
				case 0:
					d.continousDriftcheck = true;
					d.ContinousmaxDrift = 20 + 2 * step;
					d.continoustempmaxDrift = d.ContinousmaxDrift;
					d.remainseconds = true;
					d.remaintime = 20;
					break;
				case 1:
					d.continousEdgeDriftcheck = true;
					d.continousmaxEdgeDrift = 10 + step;
					d.continoustempmaxEdgeDrift = d.continousmaxEdgeDrift;
					d.maxhitallowed = true;
					d.hitallowed = 2;
					break;
				case 2:
					d.RealTimeSecondsCheck = true;
					d.DriftSeconds = 2 + step / 5;
					d.SpeedAtFinish = true;
					d.FineshSpeedCheck = 40 + 2 * step;
					break;
				case 3:
					d.continousDriftcheck = true;
					d.timer = true;
					d.ContinousmaxDrift = 20 + 2 * step;
					d.continoustempmaxDrift = d.ContinousmaxDrift;
					d.ReachmaxspeedCheck = true;
					d.reachmaxspeed = 100 + 2 * step;
					break;
				default:
					d.continousDriftcheck = true;
					d.ContinousmaxDrift = 30 + 2 * step;
					d.continoustempmaxDrift = d.ContinousmaxDrift;
					// With the edge timer an edge drift only completes the bonus, when one edge
					// drift reaches the target.
					d.continousEdgeDriftcheck = true;
					d.continousedgetimer = true;
					d.continousmaxEdgeDrift = 10 + step;
					d.continoustempmaxEdgeDrift = d.continousmaxEdgeDrift;
					break;
			}
			all[i] = d;
		}
		return all;
	}
}
