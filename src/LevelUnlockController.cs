/*
 * Sets up one level-select button: it writes the level number into two labels and colours two
 * images by belt, then locks or unlocks the button from the shared progress record. A click on an
 * unlocked button stores the level as selected, shows a panel found four parents up, and loads
 * scene "level N" a quarter second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlockController : MonoBehaviour {
	
	public int level;
	
	Button button;
	/// <summary>
	/// Starts as 1 (locked), so click() does nothing for a button that never reads the record.
	/// </summary>
	int uLevel=1;
	// Use this for initialization
	void Start () {
		button = GetComponent<Button>();

		transform.GetChild (0).GetChild (0).GetComponent<Text>().text = ""+level;
		transform.GetChild (1).GetChild (2).GetComponent<Text>().text = ""+level;
		transform.GetChild (0).GetChild (1).GetComponent<Image>().color = getBeltColor(level,0.5f);
		transform.GetChild (1).GetChild (0).GetComponent<Image>().color = getBeltColor(level,1f);

		// Buttons numbered above totalLevels skip the lookup, which would index past the array,
		// and also get no click listener.
		if (level > LevelController.control.totalLevels) {
			return;
		}

			// The button's level is 1-based and the record is 0-based; an entry of 0 means
			// unlocked.
			uLevel = LevelController.control.getLevel(level-1);

			if(uLevel == 0) {
					
					unlockLevelUI();
					
			}  else {
					
					lockLevelUI();
					
			}
	

		
		button.onClick.AddListener(() => {click();});
	}
	
	void unlockLevelUI () {
			
			button.interactable = true;
			transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
			
			transform.GetChild (1).GetChild (2).gameObject.SetActive(true);
			transform.GetChild (1).GetChild (3).gameObject.SetActive(false);
		
	}

	void lockLevelUI () {
		
		button.interactable = false;
		transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
		transform.GetChild (1).GetChild (2).gameObject.SetActive(false);
		transform.GetChild (1).GetChild (3).gameObject.SetActive(true);
		
	}
	
	void click() {
        if (uLevel == 0) {
			LevelController.control.selectedLevel = level;

			transform.parent.parent.parent.parent.GetChild (3).gameObject.SetActive(true);
			Invoke("goToLevel",0.25f);
		}
	}
	
	void goToLevel() {
		Application.LoadLevel ("level "+level);
	}
	
	void Destroy() {
		button.onClick.RemoveListener(() => { click ();});
	}
	
	/// <summary>
	/// In Start both the argument and the field hold the button's level. For example, 10 fails the
	/// 4–6 and 7–8 bands and matches 9–11, giving RGB (33,167,0)/255 with the given alpha. Levels
	/// 1–3 fall through to white.
	/// </summary>
	Color getBeltColor(int _level, float aplha) {
		Color color = new Color(1,1,1,1);
		
		if (_level >= 4 && level < 7) {
			color = new Color(225f/255f,225f/255f,0/255f,aplha);
		} else if (_level >= 7 && level < 9) {		
			color = new Color(0/255f,142/255f,0/255f,aplha);
		} else if (_level >= 9 && level < 12) {			
			color = new Color(33/255f,167/255f,0/255f,aplha);
		} else if (_level >= 12 && level < 16) {			
			color = new Color(30/255f,75/255f,150/255f,aplha);
		} else if (_level >= 16 && level < 20) {			
			color = new Color(152/255f,20/255f,155/255f,aplha);
		} else if (_level >= 20 && level < 24) {			
			color = new Color(141/255f,78/255f,21/255f,aplha);
		} else if (_level >= 24 && level < 29) {			
			color = new Color(0.95f,0/255f,0/255f,aplha);
		} else if(_level >= 29 && level <= 33) {			
			color = new Color(0.05f,0.05f,0.05f,aplha);	
        } else {
            color = new Color(1f,1f,1f,aplha);
		}
		
		return color;
	}
}
