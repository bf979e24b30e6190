/*
 * Runs the opponent's side of a round. In the play state it waits a random 0–2 s, then picks a
 * move for the player to match and shows it in the speech bubble on child 1. If actionTime passes
 * before an answer, the round ends in gameover with TimeOut. When the player's trigger touches it,
 * a wrong move ends in gameover with WrongMove. A right move spawns a hit text through
 * PooledHitText and counts totalActions down toward a win.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {
	float actionTime;
	float currentTime;
	public KarateMoves targetMove;
	float delay;
	public bool showTarget = false;

	public static EnemyController e;
	StickmanAnimationController stickAnim;
	/// <summary>
	/// This reads GameController.s, so that singleton must already be assigned. targetMove becomes
	/// this object's own KarateMoves component, replacing any value set in the Inspector.
	/// </summary>
	void Awake () {
		e = this;
		actionTime = GameController.s.enemyActionTime;
		stickAnim = gameObject.GetComponent<StickmanAnimationController> ();
		targetMove = GetComponent<KarateMoves> ();
	}	

	void Update () {
		if (GameController.s.state != GameController.State.play) {
			return;
		}

		if (!showTarget) {
			if(delay > 0f){
				delay -= Time.deltaTime;
				return;
			}
			SetNewTarget();
			// The delay counts down only while no target is shown, so it spaces one target from
			// the next.
			delay = Random.Range(0f,2f);
		}
		else{
			currentTime += Time.deltaTime;
			if(currentTime > actionTime){
				currentTime = 0f;
				HideSpeechBubble();
				GameController.s.state = GameController.State.gameover;
				GameController.s.gameOverStatus = GameController.GameOverStatus.TimeOut;
			}
		}
	}

	/// <summary>
	/// Gives the fraction of the answer window still left. With actionTime 1.5 and currentTime 0.6,
	/// it returns 1 - 0.4 = 0.6.
	/// </summary>
	public float getTime(){
		return 1f- currentTime/actionTime;
	}

	void OnTriggerEnter2D(Collider2D other) {
		// During the player's turn, any contact clears the current target, even before the other
		// collider's tag is checked.
		if (GameController.s.actionState != GameController.ActionState.player) {
			return;
		}
		showTarget = false;
		HideSpeechBubble ();
		if (other.gameObject.tag == "Player") {
			if(GameController.s.state != GameController.State.play){
				return;
			}
			
			var p = new Vector3 (0f, 0f, 0f);

			KarateMoves move = other.GetComponent<KarateMoves> ();
			if (move.action == KarateMoves.KIZAMI_ZUKI) {
				p = this.transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).transform.position;
			}
			else if(move.action == KarateMoves.MOROTE_ZUKI)
			{
				p = this.transform.GetChild (0).GetChild (0).GetChild (5).transform.position;
			}
			else if(move.action == KarateMoves.MAE_GERI)
			{
				p = this.transform.GetChild (0).GetChild (0).GetChild (5).transform.position;
			}
			else if(move.action == KarateMoves.MAWASHI_GERI_GEDAN)
			{
				p = this.transform.GetChild (0).GetChild (0).GetChild (3).GetChild (0).transform.position;
			}
			else if(move.action == KarateMoves.YOKO_TOBI_GERI)
			{
				p = this.transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).transform.position;
			}
			else{
				p = this.transform.GetChild(0).GetChild(0).GetChild(5).transform.position;
			}
			if(GameController.s.state == GameController.State.tutorial){
				return;
			}

			if (move.action != targetMove.action) {
				GameController.s.state = GameController.State.gameover;
				GameController.s.gameOverStatus  = GameController.GameOverStatus.WrongMove;
				stickAnim.playDeathAnimation (move);					
			} else {
				GameController.s.totalActions--;
				// The elapsed answer time is sent before it is reset, so the label and color
				// reflect how long the player took.
				PooledHitText.s.spawn (0, Camera.main.WorldToScreenPoint (p), currentTime);
				currentTime = 0f;
				if(GameController.s.totalActions <= 0)
				{
					stickAnim.playDeathAnimation (move);	
					GameController.s.state = GameController.State.win;
				}
				else{
					stickAnim.playHitAnimation (move);
				}
			}
		} 
	}

	void SetNewTarget () {
		currentTime = 0;
		// Targets run from 1 to maxMoves. With 6, that spans CHOKU_ZUKI through YOKO_TOBI_GERI.
		targetMove.action = Random.Range (1, GameController.s.maxMoves + 1);
		ShowSpeechBubble (targetMove.action);
	}

	public void ShowSpeechBubble(int action){
		showTarget = true;
		SpeechBubbleController bubbleController = this.gameObject.transform.GetChild (1).GetComponent<SpeechBubbleController> ();
		bubbleController.ShowBubble (action);
		this.gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	public void HideSpeechBubble () {
		showTarget = false;
		SpeechBubbleController bubbleController = this.gameObject.transform.GetChild (1).GetComponent<SpeechBubbleController> ();
		bubbleController.HideBubble ();		
	}

	void Destroy() {
		this.gameObject.transform.parent.gameObject.SetActive (false);
	}

	void Gameover(){
		GameController.s.state = GameController.State.gameover;
	}
	void OnDisable() {
		CancelInvoke ();	
	}
}
