/*
 * Shows the remaining totalActions in this Text whenever it's enabled.
 */
using UnityEngine;

public class GetMoveLeft : MonoBehaviour {
	void OnEnable () {
		this.gameObject.GetComponent<UnityEngine.UI.Text> ().text 
			= "" + GameController.s.totalActions;
	}
}
