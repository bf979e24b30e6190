/*
 * Keeps three child labels in step with the game state: on game over only child 0 shows, and in
 * any other state all three are hidden. disableAll writes only when one of the labels is active,
 * so repeated calls while all are hidden change nothing.
 */
using UnityEngine;

public class TextSpriteController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		if (GameController.s.state == GameController.State.gameover) {
			
			// Checking child 0 first means the reset and activation happen once per game over, not
			// on every frame.
			if (!transform.GetChild(0).gameObject.activeInHierarchy) {
				disableAll ();
				transform.GetChild(0).gameObject.SetActive(true);
			}
		} else {
			disableAll ();
		}
	}
	
	void disableAll () {
		if (transform.GetChild(0).gameObject.activeInHierarchy ||
		    transform.GetChild(1).gameObject.activeInHierarchy ||
		    transform.GetChild(2).gameObject.activeInHierarchy) {
			
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			transform.GetChild(2).gameObject.SetActive(false);
			
		}
	}
}
