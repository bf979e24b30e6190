using UnityEngine;

/// <summary>
/// Activates the object once the game ends in a win or a loss.
/// </summary>
public class EnableOnGameEnd : MonoBehaviour {
	void LateUpdate () {
		if (GameController.s.state == GameController.State.gameover || GameController.s.state == GameController.State.win) {
			// The script must already be enabled on an active object for LateUpdate to run at all.
			Invoke("Enable",0f);
		} 
	}

	void Enable(){
		gameObject.SetActive (true);
	}

}
