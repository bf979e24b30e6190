/*
 * Keeps a background sprite hidden while the camera is zoomed out. When the orthographic size is
 * exactly 3, it scales the sprite to fill the view and fades it in at one alpha unit per second.
 * Any size above 3 hides it again and allows a new resize the next time the size reaches 3.
 */
using UnityEngine;

public class ResizingToCamera : MonoBehaviour {
	public Camera cam;
	SpriteRenderer sr;
	bool enable;
	Color color;

	void Start () {
		sr = gameObject.GetComponent<SpriteRenderer> ();
		color = sr.color;
		color.a = 0f;
		sr.color = color;
	}

	void Update () {
		if (cam.orthographicSize > 3f) {
			disable ();
		}
		// The exact match depends on CameraSizeController snapping its size onto 3.
		if (cam.orthographicSize == 3f && !enable) {
			enable = true;
			ResizeSpriteToScreen (sr, cam, 1f, 1f);
		}
		if (enable) {
			if (sr.color.a <= 1f) {
				color.a += Time.deltaTime;
				sr.color = color;
			}
		}
	}

	void ResizeSpriteToScreen (SpriteRenderer sr, Camera theCamera, float fitToScreenWidth, float fitToScreenHeight) {
		transform.localScale = new Vector3 (1f, 1f, 1f);
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		// An orthographic view is twice the size tall, and its width follows the screen aspect. At
		// size 3 on a 1920x1080 screen that is 6 by about 10.67, so a 2x2 sprite is scaled to
		// about 5.33 by 3.
		float worldScreenHeight = (float)(theCamera.orthographicSize * 2.0);
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		if (fitToScreenWidth != 0f) {
			Vector2 sizeX = new Vector2 (worldScreenWidth / width / fitToScreenWidth, transform.localScale.y);
			// Assigning a Vector2 to localScale sets the z scale to 0.
			transform.localScale = sizeX;
		}
		if (fitToScreenHeight != 0f) {
			Vector2 sizeY = new Vector2 (transform.localScale.x, worldScreenHeight / height / fitToScreenHeight);
			transform.localScale = sizeY;
		}
	}

	void disable () {
		enable = false;
		color.a = 0f;
		sr.color = color;
	}
}
