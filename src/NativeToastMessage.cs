using UnityEngine;

/// <summary>
/// Persistent singleton that shows an Android toast through Unity's Android bridge.
/// </summary>
public class NativeToastMessage : MonoBehaviour {

	public static NativeToastMessage s;

	void Awake () {
		if (s == null) {
			DontDestroyOnLoad (gameObject);
			s = this;
		} else if (s != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Toasts must be made on Android's UI thread, so the work is handed to runOnUiThread.
	/// </summary>
	public void showToastOnUiThread (string text) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
			AndroidJavaClass toastClass = new AndroidJavaClass ("android.widget.Toast");
			AndroidJavaObject message = new AndroidJavaObject ("java.lang.String", text);
			AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject> ("makeText", activity, message, toastClass.GetStatic<int> ("LENGTH_SHORT"));
			toast.Call ("show");
		}));
	}
}
