/*
 * Holds the round's shared state behind the static s: state, whose turn it is, why a game ended,
 * and tuning values read by other scripts. Awake lowers quality settings and caps the frame rate.
 * LateUpdate unlocks the next level once on a win and forces one garbage collection when the round
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public int totalActions = 5;
	public int maxMoves = 6;
	public bool tutorialFirst;
	public float enemyActionTime = 1.5f;

	public enum State {
		start,
		tutorial,
		play,
		resume,
		paused,
		gameover,
		win
	}
	public State state;

	public enum ActionState {
		player,
		enemy
	}
	public ActionState actionState;

	public enum GameOverStatus {
		TimeOut,
		WrongMove,
		ToFast
	}
	public GameOverStatus gameOverStatus;
	public int currentLevel;

	public static GameController s;
	void Awake () {		
		s = this;
		QualitySettings.antiAliasing = 0;
		QualitySettings.anisotropicFiltering = 0;
		QualitySettings.shadowProjection = 0;
		// Turning off vSync lets Unity honour targetFrameRate, which it ignores while vSync is on.
		QualitySettings.vSyncCount = 0;
		QualitySettings.blendWeights = 0;
		QualitySettings.pixelLightCount = 0;
		QualitySettings.particleRaycastBudget = 0;
		Application.targetFrameRate = 60; 
		currentLevel = LevelController.control.selectedLevel;
		
	}
	void Start () {			
		state = State.start;
		// A round begins in start, or in tutorial when tutorialFirst is set. The player always
		// acts first.
		if (tutorialFirst) {
			state = State.tutorial;
		} 
		ResetGame();
		actionState = ActionState.player;
	}

	/// <summary>
	/// The two flags make the unlock and the collection happen only once for this component's
	/// lifetime.
	/// </summary>
	private bool unlockNextLevel;
	private bool clean;
	void LateUpdate () {
		if (state == State.win && !unlockNextLevel) {
			LevelController.control.UnlockNextLevel ();
			unlockNextLevel = true;
		}
		if (state == State.win || state == State.gameover) {
			if(!clean)
			{
				System.GC.Collect();         
				clean = true;
			}
		}
	}
	public void ResetGame () {
	}

}
