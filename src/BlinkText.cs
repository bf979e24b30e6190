/*
 * Blinks a UI Text by switching its alpha between 0.5 and 0 each time the accumulated time, scaled
 * by blinkSpeed, passes 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlinkText : MonoBehaviour {
	public float blinkSpeed = 1.0f;
	Color color;
	float delay = 0.0f;
	// Use this for initialization
	void Start () {
		color = gameObject.transform.GetComponent<Text> ().color;
		color.a = 0.5f;
		GetComponent<Text>().color = color;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		delay += Time.deltaTime * blinkSpeed;
		if(delay > 1.0f)
		{
			delay = 0.0f;
			// Only an alpha of exactly 0 or 0.5 toggles. Start sets 0.5, and with blinkSpeed 2 the
			// toggle comes about every half second.
			if(color.a == 0.0f)
			{
				color.a = 0.5f;
			}
			else if(color.a == 0.5f)
			{
				color.a = 0.0f;
			}
			GetComponent<Text>().color = color;
		}
	}
}
