/*
 * Turns one-finger touches into karate actions for the player in the play and tutorial states. The
 * start point is recorded when a touch begins, even before the enemy's target shows. The release
 * and the move are handled only once the target shows, or in the tutorial, and at most once every
 * attackRate seconds. A short touch counts as a left or right tap by screen half, and a longer one
 * as a swipe direction. Only in attacking stance does either map to a KarateMoves action. A
 * trigger hit turns the collider off until the next accepted input.
 */
using UnityEngine;

public class PlayerInputController : MonoBehaviour {
	
	
	public bool noInputAllowed;
	
	public int targetedInput;
	
	public float attackRate = 0.5f;
	float nextRate;
	
	Vector2 touchPos;
	Vector2 releasedPos;

	bool dragged = false;
	KarateMoves playerMove;
	StickmanAnimationController stickAnim;
	
	public ParticleSystem dustParticle;
	
	enum PlayerInput {
		noTouch,touchLeft,touchRight,leftRight,rightLeft,topDownRight,topDownLeft,bottomUpRight,bottomUpLeft
	};
	PlayerInput playerInput= PlayerInput.noTouch;
	
	public bool isTouched = false;
	
	bool justCollided;
	// Use this for initialization
	void Start () {
		playerMove = GetComponent<KarateMoves>();
		playerMove.action = KarateMoves.NOTHING;
		stickAnim = GetComponent<StickmanAnimationController>();

	}
	
	// Update is called once per frame
	void Update () {
        if (GameController.s.state != GameController.State.play && GameController.s.state != GameController.State.tutorial) {
            return;
        }

		// A touch that begins before the target shows still sets the start of its swipe.
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				touchPos = Input.GetTouch(0).position;
			}
		}
		
		if (!EnemyController.e.showTarget && GameController.s.state == GameController.State.play) {
			return;
        }
		
		isTouched = false;
		
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				releasedPos = Input.GetTouch(0).position;
				isTouched = true;
			}
		}
		
		if (isTouched) {
			isTouched = false;
			
			if (Time.time > nextRate)
			{
				nextRate = Time.time + attackRate;
				
				//====== for the swipe detection -------
				
				float swipeOnX = touchPos.x - releasedPos.x;
				if (swipeOnX<0) swipeOnX*=-1f;
				
				
				float swipeOnY = touchPos.y - releasedPos.y;
				if (swipeOnY<0) swipeOnY*=-1f;
				
				// Swipe length as a percentage of screen size; on a 1080-pixel-wide screen, a
				// 40-pixel horizontal move is about 3.7% and counts as a tap.
				float xPercent = (swipeOnX * 100) / Screen.width;
				float yPercent = (swipeOnY * 100) / Screen.height;
				
				dragged = true;
				// Only the longer axis is tested against the 5% threshold.
				if (swipeOnX>=swipeOnY)
				{
					if (xPercent<=5f) dragged=false;
				}
				else
				{
					if (yPercent<= 5f) dragged = false;
				}
				
				
				if (!dragged) {
					
					if (releasedPos.x > Screen.width/2f){
						playerInput = PlayerInput.touchRight;
					} else {
						playerInput = PlayerInput.touchLeft;
					}
					
				} else {
					
					float dragLeftRight = releasedPos.x - touchPos.x;
					float dragUpDown = releasedPos.y - touchPos.y;
					
					// Horizontal swipes give rightLeft or leftRight by direction. Downward swipes
					// are split by the screen half where the finger lifts. An upward swipe sets
					// bottomUpRight only when it ends on the right half; otherwise the input stays
					// noTouch.
					if (swipeOnX > swipeOnY ) {
						if (dragLeftRight<0) playerInput= PlayerInput.rightLeft; 
						else playerInput = PlayerInput.leftRight;	
					} else {
						if (dragUpDown<0) {
							if (releasedPos.x > Screen.width /2f )playerInput = PlayerInput.topDownRight;
							else playerInput = PlayerInput.topDownLeft;
						}
						else if (releasedPos.x > Screen.width /2f) playerInput = PlayerInput.bottomUpRight;
					}
					dragged = false;
				}
				
				// Cleared first, so an input with no mapping, or any input outside attacking
				// stance, leaves the action as NOTHING.
				playerMove.action = KarateMoves.NOTHING;	
				
				if (stickAnim.attackingStance) {
					
					if (playerInput == PlayerInput.touchRight) { 
						
						playerMove.action = KarateMoves.CHOKU_ZUKI;
					}
					
					if (playerInput == PlayerInput.touchLeft) { 
						
						playerMove.action = KarateMoves.KIZAMI_ZUKI;
					}
					
					if (playerInput == PlayerInput.bottomUpLeft) { 
						
						return;
					}
					
					if (playerInput == PlayerInput.bottomUpRight) { 
						
						playerMove.action = KarateMoves.MOROTE_ZUKI;
					}
					
					if (playerInput == PlayerInput.leftRight) { 
						
						playerMove.action = KarateMoves.MAE_GERI;
					}
					
					if (playerInput == PlayerInput.rightLeft) { 
						
						playerMove.action = KarateMoves.YOKO_TOBI_GERI;
					}
					
					if (playerInput == PlayerInput.topDownRight) { 
						
						playerMove.action = KarateMoves.MAWASHI_GERI_GEDAN;
					}
				}
				
				// Reset so the next release is classified from scratch.
				playerInput = PlayerInput.noTouch;
				
				
				
				// Actions numbered above GameController's maxMoves are dropped without an
				// animation.
				if (playerMove.action > GameController.s.maxMoves) {
					
					return;
				} 
				
				if (stickAnim.attackingStance) {
					
					// Turns back on the collider that the last trigger contact switched off, but
					// only in attacking stance.
					if (justCollided) {
						
						GetComponent<CircleCollider2D>().enabled = true;
						justCollided = false;
					}
				} 
				
				if (GameController.s.state == GameController.State.play) {
					stickAnim.playActionAnimation(playerMove);
				} else if (GameController.s.state == GameController.State.tutorial) {
					// In the tutorial only the requested move plays and advances the tutorial; any
					// other input is ignored.
					if (!TutorialController.s.noInputAllowed)
						if (playerMove.action == (int)TutorialController.s.moveTutorial) {
							
							stickAnim.playActionAnimation(playerMove);
							TutorialController.s.next ();
						}
				}
			}
		} 
	}
	void OnTriggerEnter2D (Collider2D other) {
		// The first contact switches the collider off, so further contacts are not reported until
		// Update turns it back on.
		if (!justCollided) {
			
			GetComponent<CircleCollider2D>().enabled = false;
			justCollided = true;
		}
		
		if (other.tag != null) {
			// Dust appears only when an Enemy-tagged collider touches while the action value is
			// below zero.
			if (other.tag == "Enemy" && playerMove.action < 0) {
				dustParticle.gameObject.SetActive(true);
			}	
		}
		
		// Once the stickman is back in either stance, the action is cleared, so getPlayerAction
		// returns NOTHING.
		if (stickAnim.isIddle()) {
			playerMove.action = KarateMoves.NOTHING;
		}
	}
	
	public int getPlayerAction () { 
		return playerMove.action;
	}
}
