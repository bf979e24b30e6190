/*
 * Shows rating texts from pools of reusable objects, one pool per HitText entry, all parented
 * under this object. The spawn method rates an answer time, then reuses an inactive pooled object
 * or creates a new one. It sets the position, the rating word, a matching color, and the raw time
 * on child 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PooledHitText : MonoBehaviour {
	public static PooledHitText s;
	public HitText[] hitText;

	void Start () {
		s = this;
		// Each pool starts with an amount of 0, so nothing is created up front. Pools grow only
		// when every existing object is in use.
		for (int i = 0; i < hitText.Length; i++) {
			hitText[i].list = new List<GameObject>();
			addToList(hitText[i].list, hitText[i].obj, 0);
		}
	}

	void addToList (List<GameObject> list, GameObject pooledObject, int amount) {
		for (int i = 0; i < amount; i++) {
			GameObject obj = Instantiate<GameObject>(pooledObject);
			obj.transform.parent = transform;
			obj.SetActive(false);
			list.Add(obj);
		}
	}

	void activate (int index, List<GameObject> list, Vector3 pos, float currentTime, Color color, string text) {
		// The first inactive object is reused. The code after this loop creates and keeps a new
		// one only when all are active.
		for (int i = 0; i < list.Count; i++) {
			if (!list[i].activeInHierarchy) {
				list[i].transform.position = pos;
				list[i].GetComponent<Text>().text = "" + text;
				list[i].GetComponent<Text>().color = color;
				list[i].transform.GetChild(0).GetComponent<Text>().text = "" + currentTime;
				list[i].SetActive(true);
				return;
			}
		}
		GameObject obj = Instantiate<GameObject>(hitText[index].obj);
		obj.transform.parent = transform;
		obj.transform.position = pos;
		obj.GetComponent<Text>().text = "" + text;
		obj.GetComponent<Text>().color = color;
		obj.transform.GetChild(0).GetComponent<Text>().text = "" + currentTime;
		list.Add(obj);
	}

	public void spawn (int index, Vector3 pos, float currentTime) {
		activate(index, hitText[index].list, pos, currentTime, getTimerColors(currentTime), getTimerLevels(currentTime));
	}

	/// <summary>
	/// Thresholds are in seconds, checked from fastest up. For example, 1.25 gives Great, and
	/// anything 1.6 or higher falls through to the default Nice.
	/// </summary>
	string getTimerLevels (float currentTime) {
		string level = "Nice";
		if (currentTime < 1f) {
			level = "GrandMaster";
		} else if (currentTime < 1.1) {
			level = "Master";
		} else if (currentTime < 1.2) {
			level = "Perfect";
		} else if (currentTime < 1.3) {
			level = "Great";
		} else if (currentTime < 1.4) {
			level = "Excelent";
		} else if (currentTime < 1.5) {
			level = "Good";
		} else if (currentTime < 1.6) {
			level = "Nice";
		}
		return level;
	}

	/// <summary>
	/// Colors follow the same thresholds as the labels. 1.25 gives (0, 0.5, 1), and the red default
	/// covers 1.5 and slower.
	/// </summary>
	Color getTimerColors (float currentTime) {
		Color color = new Color(1, 1, 1, 1);
		color.r = 1f;
		color.g = 0f;
		color.b = 0f;
		if (currentTime < 1f) {
			color.r = 0f;
			color.g = 1f;
			color.b = 0f;
		} else if (currentTime < 1.1) {
			color.r = 0f;
			color.g = 0f;
			color.b = 1f;
		} else if (currentTime < 1.2) {
			color.r = 0f;
			color.g = 1f;
			color.b = 1f;
		} else if (currentTime < 1.3) {
			color.r = 0f;
			color.g = 0.5f;
			color.b = 1f;
		} else if (currentTime < 1.4) {
			color.r = 1f;
			color.g = 1f;
			color.b = 0f;
		} else if (currentTime < 1.5) {
			color.r = 1f;
			color.g = 0.5f;
			color.b = 0f;
		} else if (currentTime < 1.6) {
			color.r = 1f;
			color.g = 0f;
			color.b = 0f;
		}
		return color;
	}
}
