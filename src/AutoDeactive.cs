/*
 * Hides its own GameObject one second after every enable.
 */
using UnityEngine;

public class AutoDeactive : MonoBehaviour
{
	void OnEnable ()
	{
		Invoke ("deactive",1);
	}

	void deactive(){
		gameObject.SetActive (false);
	}
}
