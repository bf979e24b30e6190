/*
 * Writes the game state and a frame rate into this Text, sampling 1/deltaTime once per second. For
 * example, a 0.02 s frame shows 50.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FpsCalculator : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine (RecalculateFPS ());
	}

	IEnumerator RecalculateFPS() {
		while (true) {
			fps = Mathf.Round(1 / Time.deltaTime);
			yield return new WaitForSeconds (1);
		}
	}
	
	float fps;
	float x;
	void OnGUI() {
		this.GetComponent<UnityEngine.UI.Text>().text = "state:" + GameController.s.state 
			+ " fps: " + fps;
	}
}
