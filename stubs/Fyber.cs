// Stand-in for the Fyber ads plug-in (namespace FyberPlugin). Not the SDK: Start logs, a request
// answers AdAvailable with an interstitial Ad, and Ad.Start raises AdStarted, then AdFinished.
using System;
using UnityEngine;

namespace FyberPlugin
{
	public enum AdFormat { INTERSTITIAL, REWARDED_VIDEO, BANNER }

	public class AdResult
	{
		public AdFormat AdFormat;
	}

	public class RequestError
	{
		public string Description;
	}

	public static class FyberCallback
	{
		public static event Action<string> NativeError;
		public static event Action<Ad> AdAvailable;
		public static event Action<AdFormat> AdNotAvailable;
		public static event Action<RequestError> RequestFail;
		public static event Action<Ad> AdStarted;
		public static event Action<AdResult> AdFinished;

		internal static void Available (Ad ad) { AdAvailable?.Invoke (ad); }
		internal static void Started (Ad ad) { AdStarted?.Invoke (ad); }
		internal static void Finished (AdResult result) { AdFinished?.Invoke (result); }
	}

	public class Ad
	{
		public AdFormat AdFormat;

		public void Start ()
		{
			Debug.Log ("[Fyber] showing " + AdFormat + " ad");
			FyberCallback.Started (this);
			FyberCallback.Finished (new AdResult { AdFormat = AdFormat });
		}
	}

	public class InterstitialRequester
	{
		public static InterstitialRequester Create () { return new InterstitialRequester (); }

		public void Request ()
		{
			Debug.Log ("[Fyber] interstitial requested");
			FyberCallback.Available (new Ad { AdFormat = AdFormat.INTERSTITIAL });
		}
	}

	public class Fyber
	{
		string appId, token;
		public static Fyber With (string appId) { return new Fyber { appId = appId }; }
		public Fyber WithSecurityToken (string token) { this.token = token; return this; }
		public void Start () { Debug.Log ("[Fyber] started for app " + appId); }
	}

	public static class IntegrationAnalyzer
	{
		public static void ShowTestSuite () { Debug.Log ("[Fyber] integration test suite"); }
	}

	public class BannerSize
	{
		public int width, height;
		public BannerSize (int width, int height) { this.width = width; this.height = height; }
	}

	public class NetworkBannerSize
	{
		public string network;
		public BannerSize size;
		public NetworkBannerSize (string network, BannerSize size) { this.network = network; this.size = size; }
	}
}
