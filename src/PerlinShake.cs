using UnityEngine;
using System.Collections;

/// <summary>
/// Camera shake with random offsets that are damped to zero over the final quarter of duration.
/// </summary>
public class PerlinShake : MonoBehaviour {
	public float duration = 0.5f;
	public float speed = 1.0f;
	public float magnitude = 0.1f;
	// Taken once, so a shake restarted mid-way still returns the camera to where it rests.
	Vector3 originalCamPos;
	// Use this for initialization
	void Start () {
		originalCamPos = Camera.main.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// use play shake function start corroutine so you can play shake again whenever you want
	public void PlayShake(){
		// Stopping the running shake first lets a new shake restart cleanly instead of two
		// coroutines fighting over the camera.
		StopAllCoroutines ();
		StartCoroutine ("Shake"); 
	}
	
	IEnumerator Shake() {
		float elapsed = 0.0f;
		
		
		while (elapsed < duration) {
			
			elapsed += Time.deltaTime;          
			
			float percentComplete = elapsed / duration;         
			// The damper is 1 until 75% complete, then falls linearly; at 87.5% it is 0.5.
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
			
			// map value to [-1, 1]
			float x = Random.value * 2.0f - 1.0f;
			float y = Random.value * 2.0f - 1.0f;
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			// Offsets are absolute around the origin, not around the original position, and only z
			// is kept.
			Camera.main.transform.position = new Vector3(x, y, originalCamPos.z);
			
			yield return null;          // wait for next frame
		}
		Camera.main.transform.position = originalCamPos;
	}
}
