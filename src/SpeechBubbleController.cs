using UnityEngine;

public class SpeechBubbleController : MonoBehaviour {
	
	/// <summary>
	/// Actions 1..6 and their negative forms each show child action-1; other values show nothing.
	/// </summary>
	public void ShowBubble(int action) {

		if (action == 1 || action == -1) transform.GetChild(0).gameObject.SetActive(true);
		if (action == 2 || action == -2) transform.GetChild(1).gameObject.SetActive(true);
		if (action == 3 || action == -3) transform.GetChild(2).gameObject.SetActive(true);
		if (action == 4 || action == -4) transform.GetChild(3).gameObject.SetActive(true);
		if (action == 5 || action == -5) transform.GetChild(4).gameObject.SetActive(true);
		if (action == 6 || action == -6) transform.GetChild(5).gameObject.SetActive(true);
		
	}
	
	/// <summary>
	/// Hides every child and then itself, ready for the next ShowBubble.
	/// </summary>
	public void HideBubble() {
		for (int i=0;i<transform.childCount;i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
		
		gameObject.SetActive(false);
	}
}
