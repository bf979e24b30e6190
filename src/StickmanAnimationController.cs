/*
 * Drives a stickman's Animator. Each late frame, unless defMove is set, it moves the animator
 * toward "Attack Stance" or "Defensive Stance" according to attackingStance. It clears both
 * triggers before setting one, so only one stance is ever pending. Moves fire triggers named by
 * GetAnimName, and the reactions use the same name plus " Hit" or " Death", together with blood
 * and smoke. In the tutorial, a trigger contact from the Player plays the hit reaction for the
 * player's current action.
 */
using UnityEngine;

public class StickmanAnimationController : MonoBehaviour {
	
	Animator anim;
	
	public bool attackingStance;
	public bool defMove;
	
	public ParticleSystem smokeParticle;
	public ParticleSystem bloodParticle;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame

	void LateUpdate () {
        // Repeats the lookup every frame while anim is still null.
        if (anim == null) {
            anim = GetComponent<Animator>();
        }

		if (!defMove) {
			
			if (attackingStance) {
				
				// The trigger is set only when the layer-0 state is not already the stance, so it
				// is not fired again every frame while the stickman stays in it.
				if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Attack Stance"))
				{
					anim.ResetTrigger("Defensive Stance");
					anim.ResetTrigger("Attack Stance");
					anim.SetTrigger("Attack Stance");				
				}
			} else {		
				
				if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Defensive Stance")) 
				{
					anim.ResetTrigger("Defensive Stance");
					anim.ResetTrigger("Attack Stance");
					anim.SetTrigger("Defensive Stance");
					
				}
			}	

		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (GameController.s.state != GameController.State.tutorial)
			return;
		
		if (other.gameObject.tag == "Player") {
			KarateMoves move = other.GetComponent<KarateMoves> ();
			
			playHitAnimation(move);
		}
	}
	
	public void playActionAnimation (KarateMoves karateMove) {
		// The same guard stops a move from firing again while its state is playing; only actions
		// above zero add smoke, 0.2 s later.
		if (!anim.GetCurrentAnimatorStateInfo(0).IsName(GetAnimName (karateMove))) {
			anim.SetTrigger(GetAnimName (karateMove));
			
			if (karateMove.action > 0) {
				Invoke ("showSmoke",0.2f);
			}
		} 
		
	}


	
	public void playHitAnimation (KarateMoves karateMove) {
		showBlood();
		showSmoke();
		// For example, a Mae Geri action fires the trigger "Mae Geri Hit".
		anim.SetTrigger(GetAnimName (karateMove) + " Hit");
	}
	
	public void playDeathAnimation(KarateMoves karateMove) {
		showBlood ();
		showSmoke();
		anim.SetTrigger(GetAnimName (karateMove) + " Death");
		
	}
	
	/// <summary>
	/// Idle means the layer-0 state is either of the two stances.
	/// </summary>
	public bool isIddle () {
		
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("Defensive Stance"))
			return true;
		
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack Stance"))
			return true;
		
		return false;
		
	}
	
	void showSmoke () {
		smokeParticle.gameObject.SetActive(true);
	}
	
	void showBlood () {
        bloodParticle.gameObject.SetActive(true);
	}

	/// <summary>
	/// Maps each attack and each _DEF action to its Animator state name; any other value returns an
	/// empty string.
	/// </summary>
	public string GetAnimName (KarateMoves karateMove) {
		
		string animName = string.Empty;
		
		if (karateMove.action == KarateMoves.CHOKU_ZUKI) 
			animName = "Choku Zuki"; 
		else if (karateMove.action == KarateMoves.KIZAMI_ZUKI)
			animName = "Kizami Zuki"; 
		else if (karateMove.action == KarateMoves.MAE_GERI)
			animName = "Mae Geri"; 
		else if (karateMove.action == KarateMoves.MOROTE_ZUKI)
			animName = "Morote Zuki"; 
		else if (karateMove.action == KarateMoves.YOKO_TOBI_GERI)
			animName = "Yoko Tobi Geri"; 
		else if (karateMove.action == KarateMoves.MAWASHI_GERI_GEDAN)
			animName = "Mawashi Geri Gedan"; 
		
		
		else if (karateMove.action == KarateMoves.CHOKU_ZUKI_DEF)
			animName = "Choku Zuki Def"; 
		else if (karateMove.action == KarateMoves.KIZAMI_ZUKI_DEF)
			animName = "Kizami Zuki Def"; 
		else if (karateMove.action == KarateMoves.MAE_GERI_DEF)
			animName = "Mae Geri Def"; 
		else if (karateMove.action == KarateMoves.MOROTE_ZUKI_DEF)
			animName = "Morote Zuki Def"; 
		else if (karateMove.action == KarateMoves.YOKO_TOBI_GERI_DEF)
			animName = "Yoko Tobi Geri Def"; 
		else if (karateMove.action == KarateMoves.MAWASHI_GERI_GEDAN_DEF)
			animName = "Mawashi Geri Gedan Def"; 
		
		return animName;
	}
}
