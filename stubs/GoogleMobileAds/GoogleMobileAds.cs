// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): interstitial and rewarded-video
// ads without a network. A load completes a few frames later; a shown ad plays for 30 frames, then
// its events fire from the Update of a hidden ticking object, never inside Show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class Reward : EventArgs
	{
	}

	public class InterstitialAd
	{
		readonly AdClock clock;

		public InterstitialAd(string adUnitId)
		{
			clock = new AdClock("interstitial", () => { });
		}

		public void LoadAd(AdRequest request)
		{
			clock.Load();
		}

		public bool IsLoaded()
		{
			return clock.loaded;
		}

		public void Show()
		{
			clock.Show();
		}
	}

	public class RewardBasedVideoAd
	{
		static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

		readonly AdClock clock;

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		RewardBasedVideoAd()
		{
			clock = new AdClock("rewarded video", Finished);
		}

		public static RewardBasedVideoAd Instance
		{
			get { return instance; }
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			clock.Load();
		}

		public bool IsLoaded()
		{
			return clock.loaded;
		}

		public void Show()
		{
			clock.Show();
		}

		void Finished()
		{
			if (OnAdRewarded != null)
				OnAdRewarded(this, new Reward());
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}

	/// <summary>Load and play state of one ad, counted down in frames by AdTicker.</summary>
	class AdClock
	{
		const int LoadFrames = 3;
		const int PlayFrames = 30;

		readonly string kind;
		readonly Action finished;
		internal bool loaded;
		int loading;
		int playing;

		internal AdClock(string kind, Action finished)
		{
			this.kind = kind;
			this.finished = finished;
		}

		internal void Load()
		{
			AdTicker.Watch(this);
			if (!loaded && loading == 0)
				loading = LoadFrames;
		}

		internal void Show()
		{
			AdTicker.Watch(this);
			if (!loaded)
			{
				EngineHost.Out.WriteLine("Ads: " + kind + " not loaded");
				return;
			}
			loaded = false;
			playing = PlayFrames;
			EngineHost.Out.WriteLine("Ads: " + kind + " shown");
		}

		internal void Stop()
		{
			loaded = false;
			loading = 0;
			playing = 0;
		}

		internal void Tick()
		{
			if (loading > 0 && --loading == 0)
			{
				loaded = true;
				EngineHost.Out.WriteLine("Ads: " + kind + " loaded");
			}
			if (playing > 0 && --playing == 0)
				finished();
		}
	}

	/// <summary>
	/// The hidden DontDestroyOnLoad object that ticks the ads each frame; made again when it has been
	/// destroyed (EngineHost.Reset), and then the ads that were loading or playing start afresh.
	/// </summary>
	class AdTicker : MonoBehaviour
	{
		static AdTicker ticker;
		static readonly List<AdClock> clocks = new List<AdClock>();

		internal static void Watch(AdClock clock)
		{
			if (ticker == null)
			{
				if (!ReferenceEquals(ticker, null))
				{
					foreach (AdClock c in clocks)
						c.Stop();
					clocks.Clear();
				}
				GameObject go = new GameObject("GoogleMobileAdsTicker");
				DontDestroyOnLoad(go);
				ticker = go.AddComponent<AdTicker>();
			}
			if (!clocks.Contains(clock))
				clocks.Add(clock);
		}

		void Update()
		{
			foreach (AdClock clock in clocks.ToArray())
				clock.Tick();
		}
	}
}
