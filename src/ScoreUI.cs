using UnityEngine;
 using UnityEngine.UI;


/// <summary>
/// Shows GameController's totalActions every late frame, and when the count changes it activates a
/// cloned text that shows the previous value.
/// </summary>
public class ScoreUI : MonoBehaviour {
	Text scoreText;

	public Text fadeText;
	// Use this for initialization
	int prevScore;
	void Start () {
		scoreText = GetComponent<Text>();
		// Replaces the prefab reference with a clone placed under this text at the same position
		// and scale.
		fadeText = Instantiate(fadeText);
		prevScore = GameController.s.totalActions;
		fadeText.text = "" + prevScore ;
		fadeText.transform.SetParent(transform);
		fadeText.transform.position = transform.position;
		fadeText.transform.localScale = transform.localScale;
	}
	
	void LateUpdate () {
		if (prevScore != GameController.s.totalActions) {
			fadeText.gameObject.SetActive(true);
			fadeText.text = "" + prevScore;
			prevScore = GameController.s.totalActions;
		}
		scoreText.text = "" + GameController.s.totalActions;
	}
}
