/*
 * Hides its GameObject time seconds after each enable, restarting any pending countdown.
 */
using UnityEngine;

public class DisableByTimer : MonoBehaviour
{
	public float time = 0.2f;

	void OnEnable()
	{
		if (IsInvoking())
		{
			CancelInvoke();
		}
		Invoke ("disable", time);
	}

	void disable()
	{
		gameObject.SetActive(false);
	}
}
