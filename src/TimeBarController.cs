/*
 * Drives a time bar by sliding its first grandchild left as the time fraction from the enemy
 * controller falls.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeBarController : MonoBehaviour {
	public static TimeBarController s;

	private Transform bar;
	private RectTransform rT;
	public float value = 1;

	void Awake() {
		s = this;

		bar = transform.GetChild (0).GetChild (0).transform;
		rT = bar.GetComponent<RectTransform>();
		value = 1;
	}

	void OnEnable() {
		bar = transform.GetChild(0).GetChild(0).transform;
		rT = bar.GetComponent<RectTransform>();
	}

	void OnGUI() { 
		float width = rT.rect.width;
		Vector3 newPos = rT.localPosition;
		// A value of 0.25 with a width of 200 gives x = -150, which pushes three quarters of the
		// bar out of view.
		newPos.x = (1 - value) * (-width);
		rT.localPosition = newPos;

		value = EnemyController.e.getTime ();
	}



}
