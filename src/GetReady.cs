using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Counts down from 3, one per second, then hides itself.
/// </summary>
public class GetReady : MonoBehaviour {
	private Text text;
	private float seconds;
	private int num;
	// Use this for initialization
	void Start () {
		text = gameObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		seconds += Time.deltaTime;
		text.text = "Get Ready In " + num;

		if (seconds > 1f) {
			seconds = 0;
			num--;
		}
		// The label reads "1" during the last second; zero is never shown because the object
		// deactivates first.
		if (num == 0) {
			gameObject.SetActive (false);		
		}
	}
	void OnEnable() {
		num = 3;
		seconds = 0;
	}
}
