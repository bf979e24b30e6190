// Stand-in for the Fyber ads plug-in (namespace FyberPlugin). Not the SDK: Start logs, a request
// answers AdAvailable with an interstitial Ad, and Ad.Start raises AdStarted, then AdFinished.
using System;
using UnityEngine;

namespace FyberPlugin
{
	public enum AdFormat { INTERSTITIAL }

	public class AdResult { }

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

		/// <summary>
		/// Raises AdStarted and then AdFinished at once inside this call, showing nothing. The real
		/// SDK reports them later, as the user sees and closes the ad.
		/// </summary>
		public void Start ()
		{
			Debug.Log ("[Fyber] showing " + AdFormat + " ad");
			FyberCallback.Started (this);
			FyberCallback.Finished (new AdResult ());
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
		string appId;
		public static Fyber With (string appId) { return new Fyber { appId = appId }; }
		public Fyber WithSecurityToken (string token) { return this; }
		public void Start () { Debug.Log ("[Fyber] started for app " + appId); }
	}

	public static class IntegrationAnalyzer
	{
		public static void ShowTestSuite () { Debug.Log ("[Fyber] integration test suite"); }
	}

	public class BannerSize
	{
		public BannerSize (int width, int height) { }
	}

	public class NetworkBannerSize
	{
		public NetworkBannerSize (string network, BannerSize size) { }
	}
}
