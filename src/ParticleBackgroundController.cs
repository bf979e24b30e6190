/*
 * Each late frame turns on child 0 once the game is over, or child 1 once it is won; nothing here
 * turns them off again.
 */
using UnityEngine;

public class ParticleBackgroundController : MonoBehaviour {

	// Update is called once per frame
	void LateUpdate () {
		if (GameController.s.state == GameController.State.gameover) {
			Enable(0);
		}
		
		if (GameController.s.state == GameController.State.win) {
			Enable(1);
		}
	}
	
	void Enable(int child) {
		if(!gameObject.transform.GetChild(child).gameObject.activeInHierarchy) {
			gameObject.transform.GetChild(child).gameObject.SetActive(true);
		}
	}
}
