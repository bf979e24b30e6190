/*
 * On each enable, makes the sibling horizontal scroll snap open on the screen at the highest
 * unlocked level.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using FyberPlugin;

public class StartLevelOnScreen : MonoBehaviour {
    private void OnEnable() {
        GetComponent<HorizontalScrollSnap> ().StartingScreen = LevelController.control.highestUnlockedLevel;
    }
}
