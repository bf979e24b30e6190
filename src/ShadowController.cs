/*
 * Each late frame copies the target's x onto this object and keeps its own y and z.
 */
using UnityEngine;

public class ShadowController : MonoBehaviour {
	
	public Transform target;
	
	void LateUpdate () {
		Vector3 _pos = transform.position ;
		_pos.x = target.position.x;
		
		transform.position = _pos;
	}
}
