/*
 * Raises its object from pos at 100 units per second and lowers its Text alpha by 0.025 each frame
 * during the first second. It deactivates once a second has passed. Each enable resets the timer
 * and sets the alpha back to 1.
 */
using UnityEngine;

public class FadeFloat : MonoBehaviour {
	Color color;
	UnityEngine.UI.Text textC;
	void OnAwake () {
		textC = transform.GetComponent<UnityEngine.UI.Text>();
		gameObject.SetActive (false);
		color = textC.color;
		pos = new Vector3 (0, 0, 0);
	}
	public Vector3 pos;
	float seconds;
	void LateUpdate () {
		pos.y += Time.deltaTime * 100f;
		transform.position = pos;
		if (seconds < 1f && color.a >= 0f) {
			// The step is per frame rather than per second, so at 60 fps the alpha reaches zero
			// after about 40 frames, roughly 0.67 s.
			color.a -= 0.025f;
			transform.GetComponent<UnityEngine.UI.Text> ().color = color;
		}
		seconds += Time.deltaTime;
		if (seconds >= 1f && gameObject.activeInHierarchy) {
			gameObject.SetActive(false);
		}
	}
	public void FadeOut(){
		color.a = 1f;
	}
	void OnEnable() {
		textC = transform.GetComponent<UnityEngine.UI.Text>();
		color = textC.color;
		seconds = 0f;
		color.a = 1f;
		textC.color = color;
	}
}
