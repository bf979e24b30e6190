/*
 * On click, reactivates the grandparent's first child and hides this button's parent panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableExitPanelOnClick : MonoBehaviour
{
	void Awake ()
	{
		GetComponent<Button> ().onClick.AddListener (OnClick);
	}

	void OnClick ()
	{
		transform.parent.parent.GetChild (0).gameObject.SetActive (true);
		transform.parent.gameObject.SetActive (false);
	}
}
