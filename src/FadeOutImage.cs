/*
 * Fades a UI Image out, or in when fadeOut is false, during the one second after each enable. In
 * fade-out mode it deactivates the object once that second is over.
 */
using UnityEngine;
using UnityEngine.UI;
public class FadeOutImage : MonoBehaviour {
	public bool fadeOut = true;
	public float fadeSpeed = 0.5f;
	Image img;
	Color color;
	float seconds;
	void OnAwake () {
		img = transform.GetComponent<Image> ();
		color = img.color;
		if (!fadeOut) {
			color.a = 0f;
			img.color = color;
		}
	}
	
	void LateUpdate () {
		// Changes stop after one second. With fadeSpeed 0.5, a fade-in climbs from 0 to about 0.5
		// and stays there.
		if (seconds < 1f) {
			if(fadeOut){
				if(color.a >= 0f){
					color.a -= Time.deltaTime * fadeSpeed;
					transform.GetComponent<UnityEngine.UI.Image> ().color = color;
				}
			}
			else{
				if(color.a <= 1f){
					color.a += Time.deltaTime * fadeSpeed;
					transform.GetComponent<UnityEngine.UI.Image> ().color = color;
				}
			}
		}
		seconds += Time.deltaTime;
		if (seconds >= 1f && gameObject.activeInHierarchy && fadeOut) {
			gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Restarts the one-second window and sets the start alpha, 1 for fading out or 0 for fading
	/// in.
	/// </summary>
	public void FadeOut(){
		color = transform.GetComponent<UnityEngine.UI.Image> ().color;
		img = transform.GetComponent<UnityEngine.UI.Image> ();
		seconds = 0f;
		if (fadeOut) {
			color.a = 1f;
		} else {
			color.a = 0f;
		}
		img.color = color;
	}
	void OnEnable() {
		FadeOut ();
	}
}
