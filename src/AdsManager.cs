/*
 * Keeps one ad manager alive across scene loads and caches at most one Fyber interstitial. Start
 * initializes the SDK, and OnEnable and OnDisable attach and detach its callbacks.
 * RequestInterstitial raises requestingInterstitial and asks for an ad; OnAdAvailable stores the
 * ad and clears the flag, while the not-available and failure callbacks clear the flag and log
 * analytics events. checkAd reads the static retries and levels counters, which this class only
 * resets, and requests or shows the interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FyberPlugin;

public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// The first instance to run Awake claims this; later copies destroy themselves.
	/// </summary>
	public static AdsManager _instance ; //To access the script later
	public Ad interstitialAd;     
	/// <summary>
	/// Prevents a second request while one is still pending.
	/// </summary>
	bool requestingInterstitial = false;

	public static AdsManager Instance { get{ return _instance; } }

	public static int retries = 0 ;
	public static int levels = 0 ;
	public static int MAX_PLAYS = 2 ;
	public static int MAX_RETRIES = 3 ;

	private static string APP_ID = "YOUR_APP_ID" ;
	private static string SECURITY_TOKEN = "YOUR_SECURITY_TOKEN";

	public bool showMessage ;



	void Awake () {
		// A copy created later, for example by reloading a scene that contains one, is destroyed
		// so only the first instance survives.
		if (_instance == null) { 
			DontDestroyOnLoad (gameObject); //Don't destroy when to load other levels
			_instance = this;
		} else if (_instance != this) {
			Destroy (gameObject);
		}
	}

	//    Check integration during dev only for all formats
	IEnumerator TestFyber() {
		// Waits 15 seconds after the coroutine starts before opening the SDK test suite.
		yield return new WaitForSeconds (15);
		IntegrationAnalyzer.ShowTestSuite ();
	}

	void Start () {
		Fyber
			.With (APP_ID)
			.WithSecurityToken (SECURITY_TOKEN)
			.Start ();
	}


	void OnEnable() {
		FyberCallback.NativeError += OnNativeExceptionReceivedFromSDK;
		FyberCallback.AdAvailable += OnAdAvailable;
		FyberCallback.AdNotAvailable += OnAdNotAvailable;
		FyberCallback.RequestFail += OnRequestFail;
		FyberCallback.AdStarted += OnAdStarted;
		FyberCallback.AdFinished += OnAdFinished;
	}

	void OnDisable () {
		// Detaching here also covers a destroyed duplicate, which subscribed in OnEnable.
		FyberCallback.NativeError -= OnNativeExceptionReceivedFromSDK;
		FyberCallback.AdAvailable -= OnAdAvailable;
		FyberCallback.AdNotAvailable -= OnAdNotAvailable;
		FyberCallback.RequestFail -= OnRequestFail;
		FyberCallback.AdStarted -= OnAdStarted;
		FyberCallback.AdFinished -= OnAdFinished;
	}

	//    Common Callbacks
	public void OnNativeExceptionReceivedFromSDK (string message) {
		Debug.Log ("ERROR: " + message);
	}

	//    Interstitial Callbacks
	private void OnAdAvailable(Ad ad) {
		Debug.Log ("INTERSTITIAL AVAILABLE");
		// Ads of any format arrive through this event; only interstitials are cached.
		if (ad.AdFormat == AdFormat.INTERSTITIAL)
		{
			this.interstitialAd = ad;
			this.requestingInterstitial = false;
		}
	}

	private void OnAdNotAvailable(AdFormat adFormat) {
		Debug.Log ("INTERSTITIAL NOT AVAILABLE");
		if (adFormat == AdFormat.INTERSTITIAL)
		{
			this.interstitialAd = null;
			this.requestingInterstitial = false;
			GoogleAnalyticsController.s.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory("ADS")
				.SetEventAction("Interstitial FAILED"));
		}
	}

	private void OnRequestFail(RequestError error) {
		Debug.Log("OnRequestError: " + error.Description);
		// Interstitial
		if (this.requestingInterstitial)
		{
			this.requestingInterstitial = false;
		}
		GoogleAnalyticsController.s.googleAnalytics.LogEvent(
			new EventHitBuilder()
			.SetEventCategory("ADS")
			.SetEventAction("Ad FAILED")
			.SetEventLabel(error.Description));
	}

	private void OnAdStarted(Ad ad) {
		if (ad.AdFormat == AdFormat.INTERSTITIAL)
		{
			GoogleAnalyticsController.s.googleAnalytics.LogEvent(
				new EventHitBuilder()
				.SetEventCategory("ADS")
				.SetEventAction("Interstitial SHOWN"));
		}
	}

	private void OnAdFinished(AdResult result) {

	}

	public void RequestInterstitial() {

		Debug.Log ("REQUEST INTERSTITIAL");
		// Does nothing while an ad is cached or a request is pending.
		if (this.interstitialAd == null && !this.requestingInterstitial)
		{
			this.requestingInterstitial = true;
			InterstitialRequester.Create()
				.Request();
		}
	}

	public void ShowInterstitial() {
		if (this.interstitialAd != null)
		{
			Debug.Log ("INTERSTITIAL start");
			this.interstitialAd.Start();
			// Dropping the reference means each ad plays once and a new request is needed.
			this.interstitialAd = null;
		}
	}

	void showMsg(string text)
	{
		// Toasts appear only when showMessage is set.
		if (showMessage)
		{
			NativeToastMessage.s.showToastOnUiThread (text);
		}
	}

	public void checkAd()
	{
		Debug.Log("CHECK: " + levels + " " + retries);
		// With MAX_PLAYS 2 and MAX_RETRIES 3, levels 1 or retries 2 preloads an ad; levels 2 or
		// retries 3 then shows the cached ad and resets both counters. If nothing is cached, it
		// requests one instead.
		if ((retries == MAX_RETRIES-1 || levels == MAX_PLAYS-1))
		{
			RequestInterstitial ();
		}
		else if (retries >= MAX_PLAYS || levels >= MAX_PLAYS)
		{
			if (this.interstitialAd != null)
			{
				this.interstitialAd.Start();
				this.interstitialAd = null;
				levels = 0 ;
				retries = 0 ;
			} else 
			{
				RequestInterstitial ();
			}
		}

	}
}
