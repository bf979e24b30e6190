using UnityEngine;

/// <summary>
/// Activates child 0 once the game ends in a win or a loss.
/// </summary>
public class EnableOnGameEnd : MonoBehaviour {
	void LateUpdate () {
		if (GameController.s.state == GameController.State.gameover || GameController.s.state == GameController.State.win) {
			// LateUpdate only runs on an active object, so this one stays active and shows its child;
			// the script then turns itself off so it queues the Invoke once.
			Invoke("Enable",0f);
			enabled = false;
		} 
	}

	void Enable(){
		transform.GetChild (0).gameObject.SetActive (true);
	}

}
