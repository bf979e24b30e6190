/*
 * Defines move ids. The attacks are 1 to 6 and each defense is the same move negated, with 0
 * meaning no move. The enemy draws its targets from the positive range.
 */
using UnityEngine;

public class KarateMoves : MonoBehaviour {
	public int action;

	public const int NOTHING = 0;
	public const int CHOKU_ZUKI_DEF = -1;
	public const int KIZAMI_ZUKI_DEF = -2;
	public const int MAE_GERI_DEF = -3;
	public const int MOROTE_ZUKI_DEF = -4;
	public const int MAWASHI_GERI_GEDAN_DEF = -5;
	public const int YOKO_TOBI_GERI_DEF = -6;
	
	public const int CHOKU_ZUKI = 1;
	public const int KIZAMI_ZUKI = 2;
	public const int MAE_GERI = 3;
	public const int MOROTE_ZUKI = 4;
	public const int MAWASHI_GERI_GEDAN = 5;
	public const int YOKO_TOBI_GERI = 6;
}
