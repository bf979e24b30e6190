/*
 * Tints the attached Image on Start by LevelController's selected level.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeltColorChanger : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GetComponent<Image>().color = getBeltColor (LevelController.control.selectedLevel);
	}

	Color getBeltColor(int level)
	{
		Color color;
		// Alpha stays 1 in every branch; only RGB changes.
		color = new Color (1, 1, 1, 1);

		// Bands are tested top down with inclusive upper bounds: level 7 fails the 3 and 6 checks
		// and takes the 8 band. Zero or negatives give white, and anything above 28 gives black.
		if (level <= 3) 
		{
			color.r = 1;//"White";
			color.g = 1;
			color.b = 1;
		}else if (level <= 6) {
			color.r = 1;//"Yellow";
			color.g = 1;
			color.b = 0;
		}else if (level <= 8) {
			color.r = 0.93333334f; //238
			color.g = 0.59607846f; //152
			color.b = 0.09019608f; //23
		}else if (level <= 11) {
			color.r = 0.050980393f; //13
			color.g = 0.45490196f; //116
			color.b = 0.05490196f; //14
		}else if (level <= 15) {
			color.r = 0.27450982f; //70
			color.g = 0.015686275f; //4
			color.b = 0.2784314f; //71
		}else if (level <= 19) {
			color.r = 0.050980393f; //13
			color.g = 0.015686275f; //4
			color.b = 0.24313726f;//62
		}else if (level <= 23) {
			color.r = 0.22745098f; //58
			color.g = 0.09019608f; //23
			color.b = 0.003921569f; //1
		}else if (level <= 28) {
			color.r = 0.7411765f;//"Red"
			color.g = 0.003921569f;
			color.b = 0.003921569f;
		} else { //Black
			color.r = 0;
			color.g = 0;
			color.b = 0;
		}			
	return color;
	}
}
