/*
 * Holds inspector-set data for one tutorial step and has no logic of its own.
 */
using UnityEngine;

public class TutorialUnit : MonoBehaviour {
	
	public string text;
	public int targetMove;
	public bool enemyAttackingStance;
	public bool tapToContinue = true;
	
}
