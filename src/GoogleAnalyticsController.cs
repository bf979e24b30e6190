using UnityEngine;

/// <summary>
/// Persistent singleton that hands screens and events to the Google Analytics plug-in.
/// </summary>
public class GoogleAnalyticsController : MonoBehaviour {

	public static GoogleAnalyticsController s;
	public GoogleAnalyticsV3 googleAnalytics;

	void Awake () {
		if (s == null) {
			DontDestroyOnLoad (gameObject);
			s = this;
		} else if (s != this) {
			Destroy (gameObject);
		}
	}

	public void sendScreen (string name) {
		googleAnalytics.LogScreen (name);
	}
}
