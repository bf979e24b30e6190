using UnityEngine;
using UnityEngine.UI;
using FyberPlugin;

public class ToDoOnClick : MonoBehaviour {
	public enum ToDo{mainMenu, restartLevel, resume, pause, quitApp, nextLevel, nextTutorial, skipTutorial, startState, playState, disable, disableParent, disableParentParent, levelMenu};

	public ToDo toDo;

	private Button button;

	void Awake() {
		button = GetComponent<Button> ();
		button.onClick.AddListener (click);
	}

	void OnDestroy() {
		button.onClick.RemoveListener(click);
	}

	private void click() {
		if (toDo == ToDo.mainMenu) {
			Application.LoadLevel ("main_menu");
		}
		if (toDo == ToDo.levelMenu) {
			Application.LoadLevel ("level_menu");
		}
		if (toDo == ToDo.nextLevel) {
			AdsManager.levels++;
			AdsManager.Instance.checkAd ();
			nextLevel ();
		}
		if (toDo == ToDo.restartLevel) {
			AdsManager.retries++;
			AdsManager.Instance.checkAd ();
			restartGame ();
		}
		if (toDo == ToDo.pause) {
			pauseGame ();
		}
		if (toDo == ToDo.resume) {
			resumeGame ();
		}
		if (toDo == ToDo.quitApp) {
			exitGame ();
		}
		if (toDo == ToDo.nextTutorial) {
			nextTutorial ();
		}
		if (toDo == ToDo.skipTutorial) {
			startState ();
			TutorialController.s.gameObject.SetActive (false);
		}
		if (toDo == ToDo.startState) {
			startState ();
		}
		if (toDo == ToDo.playState) {
			playState ();
		}
		if (toDo == ToDo.disable) {
			disable (0);
		}
		if (toDo == ToDo.disableParent) {
			disable (1);
		}
		if (toDo == ToDo.disableParentParent) {
			disable (2);
		}
	}

	private void nextLevel() {
		// With totalLevels 10, a selectedLevel of 9 advances to the scene "Level 10", while a
		// selectedLevel of 10 falls back to the main menu.
		if (LevelController.control.selectedLevel + 1 <= LevelController.control.totalLevels) {
			LevelController.control.selectedLevel++;
			Application.LoadLevel ("Level " + LevelController.control.selectedLevel);
		} else {
			Application.LoadLevel ("main_menu");
		}
	}

	private void restartGame() {
		Application.LoadLevel ("Level " + LevelController.control.selectedLevel);
	}

	private void pauseGame() {
		GameController.s.state = GameController.State.paused;
		// A time scale of 0 freezes time-scaled updates and physics until resume sets it back to
		// 1.
		Time.timeScale = 0;
	}

	private void resumeGame() {
		GameController.s.state = GameController.State.play;
		Time.timeScale = 1;
	}

	private void exitGame(){
		Application.Quit ();
	}

	private void nextTutorial() {
		TutorialController.s.next ();
	}

	private void startState() {
		GameController.s.state = GameController.State.start;
	}

	private void playState() {
		GameController.s.state = GameController.State.play;
	}

	/// <summary>
	/// A value of 0 hides this object, 1 hides its parent, and any other value hides its
	/// grandparent.
	/// </summary>
	private void disable(int i) {
		if (i == 0) {
			gameObject.SetActive (false);
		} else if (i == 1) {
			transform.parent.gameObject.SetActive (false);
		} else {
			transform.parent.parent.gameObject.SetActive (false);
		}
	}
}
