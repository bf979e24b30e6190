/*
 * Holds its object in place for 0.75 s, then raises it at 100 units per second. At 2 s it returns
 * the object to its recorded position and deactivates it. Each enable restarts that cycle.
 */
using UnityEngine;

public class FloatFadeOut : MonoBehaviour {
	Vector3 originalPos;
	Vector3 pos;
	float seconds;
	Color color;
	void Start () {
		originalPos = transform.position;
		gameObject.SetActive (true);
		// OnEnable runs before Start, so the first FadeOut happened before originalPos was
		// captured. Calling it again here starts from the right place.
		FadeOut ();
	}

	void LateUpdate () {
		seconds += Time.deltaTime;
		if (seconds > 0.75f) {
			pos.y += Time.deltaTime * 100f;
			transform.position = pos;
		}
		if (seconds > 0.75f && color.a >= 0f) {
			color.a -= 0.025f;
		}
		if (seconds >= 2f) {
			transform.position = originalPos;
			gameObject.SetActive (false);
		}
	}
	public void FadeOut(){
		pos = originalPos;
		color.a = 1f;
		seconds = 0f;
		gameObject.SetActive (true);
	}
	void OnEnable() {
		FadeOut ();
	}
}
