/*
 * Logs the name of any href clicked in the TextPic on the same object, subscribing while enabled
 * and unsubscribing when disabled.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;



public class testHref : MonoBehaviour {

    public TextPic textPic;

    // Use this for initialization
    void Awake() {
        textPic = GetComponent<TextPic>();
    }

    void OnEnable() {
        textPic.onHrefClick.AddListener(OnHrefClick);
    }

    void OnDisable() {
        textPic.onHrefClick.RemoveListener(OnHrefClick);
    }

    private void OnHrefClick(string hrefName) {
        Debug.Log("Click on the " + hrefName);
    }
}
