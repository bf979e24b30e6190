using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Replaces the label with the game-over text while the game is lost; a win leaves it unchanged.
/// </summary>
public class FailedTextChanger : MonoBehaviour {
	Text text;

	// Use this for initialization
	void Start () {
		text = gameObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (GameController.s.state == GameController.State.gameover) {
			text.text = "GAME OVER";
		}
	}
}
