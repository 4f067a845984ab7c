using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one interstitial and one rewarded video loaded with AdIDs.Admob_ID. A finished rewarded
/// video rewards the menu (PlayerPrefs "GamePlay" 0) or the race (1).
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	InterstitialAd interstitial;
	RewardBasedVideoAd rewardBasedVideo;

	void Start()
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		RequestInterstitial();
		RequestRewardBasedVideo();
	}

	/// <summary>
	/// The rewarded video is a single instance shared across scenes, so this object lets go of it
	/// when its scene ends.
	/// </summary>
	void OnDestroy()
	{
		if(rewardBasedVideo != null)
		{
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
		}
	}

	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(AdIDs.Admob_ID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	void RequestRewardBasedVideo()
	{
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), AdIDs.Admob_ID);
	}

	/// <summary>
	/// Shows the interstitial if one has loaded and starts loading the next; otherwise nothing.
	/// </summary>
	public void ShowInterstitial()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}

	/// <summary>
	/// Shows the rewarded video if one has loaded; otherwise nothing. The handlers are attached
	/// only for this showing, so each shown video rewards once.
	/// </summary>
	public void ShowRewardBasedVideo()
	{
		if(rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			rewardBasedVideo.Show();
		}
	}

	void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;

		if(PlayerPrefs.GetInt("GamePlay") == 0)
		{
			GameObject.FindGameObjectWithTag("Main").GetComponent<ControllerMenu>().watchedvideo();
		}
		else
		{
			GameObject.FindGameObjectWithTag("CAR").GetComponent<BRIDAVEX.Level_Manager>().watchedvideo();
		}
	}

	/// <summary>
	/// The video has ended: the next one starts loading.
	/// </summary>
	void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;

		RequestRewardBasedVideo();
	}
}
