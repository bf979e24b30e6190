/*
 * Sets GameController's shared state to play whenever playState is invoked.
 */
using UnityEngine;

public class ChangeState : MonoBehaviour
{
	public void playState()
	{
		GameController.s.state = GameController.State.play;
	}
	
}
