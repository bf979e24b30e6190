/*
 * Pressing Escape, which is also Android's back button, opens exitPanel and deactivates this
 * object.
 */
using UnityEngine;

public class ExitController : MonoBehaviour
{
	public GameObject exitPanel;

	void LateUpdate ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			exitPanel.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
