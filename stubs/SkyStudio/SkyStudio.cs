// Stand-in for Sky Studio (Funly.SkyStudio): a sky profile of colour keyframe groups and the
// time-of-day controller that applies it. Nothing is drawn; the applied colours are kept as state.
using System.Collections.Generic;
using UnityEngine;

namespace Funly.SkyStudio
{
	public class ColorKeyframe
	{
		public Color color = Color.white;
	}

	public class ColorKeyframeGroup
	{
		public List<ColorKeyframe> keyframes = new List<ColorKeyframe>();

		/// <summary>A new group holds one keyframe.</summary>
		public ColorKeyframeGroup()
		{
			keyframes.Add(new ColorKeyframe());
		}
	}

	public class SkyProfile
	{
		readonly Dictionary<string, object> groups = new Dictionary<string, object>();

		/// <summary>The group under key, created when missing.</summary>
		public T GetGroup<T>(string key) where T : class, new()
		{
			object group;
			if (!groups.TryGetValue(key, out group))
			{
				group = new T();
				groups[key] = group;
			}
			return (T)group;
		}
	}

	public class TimeOfDayController : MonoBehaviour
	{
		public static TimeOfDayController instance;

		public SkyProfile skyProfile;

		/// <summary>The sky's upper colour as last applied.</summary>
		public Color upperColor;

		void Awake()
		{
			instance = this;
		}

		public void UpdateSkyForCurrentTime()
		{
			upperColor = skyProfile.GetGroup<ColorKeyframeGroup>("SkyUpperColorKey").keyframes[0].color;
		}
	}
}
