/*
 * Each time the object is enabled, its Y scale grows from 0 to 1 at scaleSpeed per second while X
 * and Z stay 1; at the default 2 this takes half a second.
 */
using UnityEngine;

public class ScaleUp : MonoBehaviour {
	
	public float scaleSpeed = 2f;
	
	float seconds;
	float scale;
	
	void OnAwake() {
		
		scale = 0;
		transform.localScale = new Vector3(0,0,0);
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (scale < 1) {
			scale += Time.deltaTime * scaleSpeed;
			// Clamps the overshoot from the last frame so the scale ends exactly at 1.
			if (scale > 1) {
				scale = 1;
			}
			
			transform.localScale = new Vector3(1,scale,1);
			seconds += Time.deltaTime;
		}
	}
	
	public void ScaleOut () {
		seconds = 0f;
		scale = 0f;
		transform.localScale = new Vector3(1,0,1);
	}
	
	void OnEnable () {
		ScaleOut();
	}
}
