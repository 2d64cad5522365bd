// Stand-in for the ad SDK's banner (not the SDK): there is no ad network, each call is logged.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request) => Debug.Log("banner loaded");

		public void Show() => Debug.Log("banner shown");

		public void Hide() => Debug.Log("banner hidden");
	}
}
