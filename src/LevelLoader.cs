/*
 * Stores the chosen level, shows the third child, and loads scene "level N" one second later.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
	
	private int _level;
	public void LoadScene(int level) {
		_level = level;
		LevelController.control.selectedLevel = level;
		transform.GetChild (2).gameObject.SetActive(true);
		Invoke ("goToLevel",1f);

	}
	
	void goToLevel() {
		Application.LoadLevel ("level "+_level);
	}
}
