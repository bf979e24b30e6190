/*
 * Fades a UI Text out, or in when fadeOut is false, during the one second after each enable or
 * each change to its string. In fade-out mode it deactivates itself when that second ends.
 */
using UnityEngine;
using UnityEngine.UI;
public class FadeMove : MonoBehaviour {
	public bool fadeOut = true;
	public float fadeSpeed = 0.5f;
	Text text;
	Image img;
	Color color;
	float seconds;
	string theText;
	void OnAwake () {
		img = transform.GetComponent<Image> ();
		color = text.color;
		if (!fadeOut) {
			color.a = 0f;
			text.color = color;
		}
		theText = text.text;
	}
	void Update () {
		// Fading runs only during the first second, so with fadeSpeed 0.5 the alpha goes from 1 to
		// about 0.5 before it stops.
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
		if (theText != text.text) {
			FadeOut();
			theText = text.text;
		}

	}
	/// <summary>
	/// This is also where text gets assigned. Update reads text.text, so the call from OnEnable has
	/// to come before the first Update.
	/// </summary>
	public void FadeOut(){
		color = transform.GetComponent<UnityEngine.UI.Text> ().color;
		text = transform.GetComponent<UnityEngine.UI.Text> ();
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
