/*
 * Runs the tutorial for one move. Awake publishes the instance as s. Start writes the taught
 * move's name into child 1 and passes its number to the Animator as "Moves". Each correct player
 * input calls next, which increments tutorialIndex and passes it to the Animator as "Index".
 * PlayerInputController reads moveTutorial and noInputAllowed to decide which input counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour {
	
	public static TutorialController s;
	
	/// <summary>
	/// PlayerInputController compares the int value (NONE 0, CHOKU_ZUKI 1, up to YOKO_TOBI_GERI 6)
	/// with the player's action.
	/// </summary>
	public enum MoveTutorial {
		NONE,
		CHOKU_ZUKI,
		KIZAMI_ZUKI,
		MAE_GERI,
		MOROTE_ZUKI,
		MAWASHI_GERI_GEDAN,
		YOKO_TOBI_GERI,
	}
	public MoveTutorial moveTutorial;
	
	public bool noInputAllowed = true;
	public int tutorialIndex;
	
	Animator anim;
	
	void Awake () {
		s = this;
		anim = GetComponent<Animator>();
	}
	
	// Use this for initialization
	void Start () {
		string moveText = string.Empty;
		
		// NONE matches no branch and leaves the label empty.
		if (moveTutorial == MoveTutorial.CHOKU_ZUKI) {
			moveText = "Choku Zuki";
		} else if (moveTutorial == MoveTutorial.KIZAMI_ZUKI) {
			moveText = "Kizami Zuki";
		} else if (moveTutorial == MoveTutorial.MAE_GERI) {
			moveText = "Mae Geri";
		} else if (moveTutorial == MoveTutorial.MOROTE_ZUKI) {
			moveText = "Morote Zuki";
		} else if (moveTutorial == MoveTutorial.MAWASHI_GERI_GEDAN) {
			moveText = "Mawashi Geri Gedan";
		} else if (moveTutorial == MoveTutorial.YOKO_TOBI_GERI) {
			moveText = "Yoko Tobi Geri";
		}

		transform.GetChild(1).GetComponent<Text>().text = moveText;	
		anim.SetInteger("Moves",(int)moveTutorial);
	}
	
	public void next () {
		tutorialIndex ++;
		anim.SetInteger("Index", tutorialIndex);
	}
}
