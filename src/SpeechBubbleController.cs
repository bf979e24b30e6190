/*
 * Shows a bubble for a move, where an attack and its _DEF counterpart turn on the same child.
 * Children 0 to 5 stand for Choku Zuki, Kizami Zuki, Mae Geri, Morote Zuki, Mawashi Geri Gedan and
 * Yoko Tobi Geri, in that order. HideBubble turns off every child and then the bubble itself,
 * while ShowBubble activates only a child and never the bubble object.
 */
using UnityEngine;

public class SpeechBubbleController : MonoBehaviour {
	
	public void ShowBubble(int action) {

		// The checks are independent, so an action that matches none shows no child.
		if (action == KarateMoves.CHOKU_ZUKI || action == KarateMoves.CHOKU_ZUKI_DEF) transform.GetChild(0).gameObject.SetActive(true);
		if (action == KarateMoves.KIZAMI_ZUKI || action == KarateMoves.KIZAMI_ZUKI_DEF) transform.GetChild(1).gameObject.SetActive(true);
		if (action == KarateMoves.MAE_GERI || action == KarateMoves.MAE_GERI_DEF) transform.GetChild(2).gameObject.SetActive(true);
		if (action == KarateMoves.MOROTE_ZUKI || action == KarateMoves.MOROTE_ZUKI_DEF) transform.GetChild(3).gameObject.SetActive(true);
		if (action == KarateMoves.MAWASHI_GERI_GEDAN || action == KarateMoves.MAWASHI_GERI_GEDAN_DEF) transform.GetChild(4).gameObject.SetActive(true);
		if (action == KarateMoves.YOKO_TOBI_GERI || action == KarateMoves.YOKO_TOBI_GERI_DEF) transform.GetChild(5).gameObject.SetActive(true);
		
	}
	
	public void HideBubble() {
		for (int i=0;i<transform.childCount;i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
		
		gameObject.SetActive(false);
	}
}
