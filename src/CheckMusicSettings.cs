using UnityEngine;

public class CheckMusicSettings : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		// A stored value of 1 hides this object. A missing key reads as 0 and leaves it shown.
		if (PlayerPrefs.GetInt("Music") == 1 )
		{
			this.gameObject.SetActive(false);
		}
	}
	
}
