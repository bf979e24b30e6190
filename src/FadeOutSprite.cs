/*
 * Fades a SpriteRenderer out from targetFadeIn, or in from 0 toward targetFadeIn, during the one
 * second after each enable. In fade-out mode it deactivates the object after that second.
 */
using UnityEngine;

public class FadeOutSprite : MonoBehaviour {
	public float targetFadeIn = 1f;
	public bool fadeOut = true;
	public float fadeSpeed = 0.5f;
	SpriteRenderer sprite;
	Color color;
	float seconds;
	void OnAwake () {
		sprite = transform.GetComponent<SpriteRenderer> ();
		color = sprite.color;
		if (!fadeOut) {
			color.a = 0f;
			sprite.color = color;
		}
	}
	
	void Update () {
		if (seconds < 1f) {
			if(fadeOut){
				if(color.a >= 0f){
					color.a -= Time.deltaTime * fadeSpeed;
						transform.GetComponent<SpriteRenderer> ().color = color;
				}
			}
			else{
				// Because the check comes before the add, the last step can carry the alpha
				// slightly above targetFadeIn.
				if(color.a <= targetFadeIn){
					color.a += Time.deltaTime * fadeSpeed;
					transform.GetComponent<SpriteRenderer> ().color = color;
				}
			}
		}
		seconds += Time.deltaTime;
		if (seconds >= 1f && gameObject.activeInHierarchy && fadeOut) {
			gameObject.SetActive(false);
		}
	}
	public void FadeOut(){
		color = transform.GetComponent<SpriteRenderer> ().color;
		sprite = transform.GetComponent<SpriteRenderer> ();
		seconds = 0f;
		if (fadeOut) {
			// targetFadeIn serves as the starting alpha for a fade-out and as the ceiling for a
			// fade-in.
			color.a = targetFadeIn;
		} else {
			color.a = 0f;
		}
		sprite.color = color;
	}
	void OnEnable() {
		FadeOut ();
	}
}
