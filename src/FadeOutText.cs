/*
 * Fades a UI Text out, or in when fadeOut is false, during the one second after each enable or
 * each change to its string. In fade-out mode it deactivates itself once that second ends.
 */
using UnityEngine;
using UnityEngine.UI;
public class FadeOutText : MonoBehaviour {
	public bool fadeOut = true;
	public float fadeSpeed = 0.5f;
	Text text;
	Color color;
	float seconds;
	string theText;
	void OnAwake () {
		text = transform.GetComponent<Text> ();
		color = text.color;
		if (!fadeOut) {
			color.a = 0f;
			text.color = color;
		}
		theText = text.text;
	}

	void Update () {
		if (seconds < 1f) {
			if(fadeOut){
				if(color.a >= 0f){
					color.a -= Time.deltaTime * fadeSpeed;
					transform.GetComponent<UnityEngine.UI.Text> ().color = color;
				}
			}
			else{
				if(color.a <= 1f){
					color.a += Time.deltaTime * fadeSpeed;
					transform.GetComponent<UnityEngine.UI.Text> ().color = color;
				}
			}
		}
		seconds += Time.deltaTime;
		if (seconds >= 1f && gameObject.activeInHierarchy && fadeOut) {
			gameObject.SetActive(false);
		}
		// A new string restarts the fade window and resets the alpha, so updated text gets a full
		// fade of its own.
		if (theText != text.text) {
			FadeOut();
			theText = text.text;
		}
	}
	public void FadeOut(){
		color = transform.GetComponent<UnityEngine.UI.Text> ().color;
		text = transform.GetComponent<UnityEngine.UI.Text> ();
		// Resetting seconds reopens the one-second window that Update uses for both fading and
		// deactivation.
		seconds = 0f;
		if (fadeOut) {
			color.a = 1f;
		} else {
			color.a = 0f;
		}
		text.color = color;
	}
	void OnEnable() {
		FadeOut ();
	}
}
