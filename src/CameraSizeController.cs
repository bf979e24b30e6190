/*
 * Eases an orthographic camera between a close size and a wide size according to GameController's
 * state. The start, tutorial and play states schedule a zoom in after half a second, and every
 * other state schedules a zoom out after one second. Update then moves the size toward the chosen
 * end at zoomSpeed units per second and snaps it onto that value once it goes past.
 */
using UnityEngine;

public class CameraSizeController : MonoBehaviour {
	bool zoomIn;
	float zoom;
	public float zoomInValue = 3f;
	public float zoomOutValue = 5f;
	public float zoomSpeed = 10f;

	void Start () {
		zoom = gameObject.GetComponent<Camera> ().orthographicSize;
		zoom = zoomOutValue;
		zoomIn = false;
		gameObject.GetComponent<Camera> ().orthographicSize = zoom;
	}

	void Update () {
		if (GameController.s.state == GameController.State.play || GameController.s.state == GameController.State.tutorial || GameController.s.state == GameController.State.start) {
			if (!zoomIn) {
				Invoke ("ZoomIn", 0.5f);
			}
		} else if (zoomIn) {
			Invoke ("ZoomOut", 1f);
		}
		if (zoomIn) {
			// With the defaults, going from 5 down to 3 at 10 per second takes about 0.2 s. An
			// overshoot below 3 is set back on the next frame, so the size ends exactly at
			// zoomInValue.
			if (zoom > zoomInValue) {
				zoom -= Time.deltaTime * zoomSpeed;
				gameObject.GetComponent<Camera> ().orthographicSize = zoom;
			} else if (zoom < zoomInValue) {
				zoom = zoomInValue;
				gameObject.GetComponent<Camera> ().orthographicSize = zoom;
			}
		} else if (zoom < zoomOutValue) {
			zoom += Time.deltaTime * zoomSpeed;
			gameObject.GetComponent<Camera> ().orthographicSize = zoom;
		} else if (zoom > zoomOutValue) {
			zoom = zoomOutValue;
			gameObject.GetComponent<Camera> ().orthographicSize = zoom;
		}
	}

	/// <summary>
	/// Both Invoke targets first copy the live camera size into zoom, then flip the direction flag.
	/// </summary>
	void ZoomOut () {
		zoom = gameObject.GetComponent<Camera> ().orthographicSize;
		zoomIn = false;
	}

	void ZoomIn () {
		zoom = gameObject.GetComponent<Camera> ().orthographicSize;
		zoomIn = true;
	}
}
