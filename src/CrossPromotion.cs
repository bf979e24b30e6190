/*
 * Shows a cross-promotion banner driven by a remote text file. Start wires the banner and close
 * buttons and downloads the file at promoURL. The file's first line picks the mode, the second
 * holds the image URL and the third the link to open. When the image arrives it becomes the banner
 * sprite and the panel, child 0, is shown. Clicking the banner hides this object, opens the link
 * and logs analytics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CrossPromotion : MonoBehaviour
{

	string configTxtURL;
	string textureURL;
	string gameURL;
	public string promoURL = string.Empty;
	Image image;
	Button promoButton;
	Button closeButton;

	void Start ()
	{
		configTxtURL = promoURL;
		// The banner image is the panel's child 0 and the close button its child 1.
		promoButton = transform.GetChild (0).GetChild (0).GetComponent<Button> ();
		closeButton = transform.GetChild (0).GetChild (1).GetComponent<Button> ();
		promoButton.onClick.AddListener (() => {
			openGameURL();
		});
		closeButton.onClick.AddListener (() => {
			disable();
		});
		WWW www = new WWW (configTxtURL);
		StartCoroutine (WaitForRequest (www));
    }

    // wait for the request to go through code
    IEnumerator WaitForRequest (WWW www)
	{
		yield return www;
		if (www.error == null) {
			// Splits on the newline character; Trim below removes any trailing carriage return so
			// int.Parse succeeds.
			string[] lines = www.text.Split ("\n"[0]);
            int choose = int.Parse(lines[0].Trim());
            gameURL = lines[2].Trim();
            textureURL = lines[1].Trim();
            Debug.Log(lines[0]);
            

            // Mode 1 always fetches the image. Mode 2 fetches it only half the time, because
            // Random.Range(0,2) returns 0 or 1. Other values leave the banner hidden.
            if (choose == 1)
            {
                WWW w = new WWW (textureURL);
                StartCoroutine (WaitForTextureRequest (w));
            } else
            {
                if (choose == 2 && UnityEngine.Random.Range(0,2) == 0)
                {
                    WWW w = new WWW(textureURL);
                    StartCoroutine(WaitForTextureRequest(w));
                } 
            }
		} else {
		}
	}


	IEnumerator WaitForTextureRequest (WWW www)
	{
		yield return www;
		// On a download error the panel stays hidden.
		if (www.error == null) {


			Image image = transform.GetChild(0).GetChild(0).GetComponent<Image>();
			Texture2D texture = www.texture;

			Rect rec = new Rect (0, 0, texture.width, texture.height);
			Debug.Log (rec);

			// The sprite covers the whole texture and uses this object's RectTransform pivot.
			image.sprite = Sprite.Create (www.texture, rec, GetComponent<RectTransform> ().pivot);

			transform.GetChild(0).gameObject.SetActive(true);
            GoogleAnalyticsController.s.sendScreen("Promo Shown");
		} else {
		}
	}


	void disable()
	{
		transform.gameObject.SetActive(false);
	}

	void openGameURL()
	{
		disable ();
		Application.OpenURL (gameURL);
        GoogleAnalyticsController.s.sendScreen("Promo Clicked");
    }

    void Destroy()
	{
		closeButton.onClick.RemoveListener (() => {
			disable();
		});

		promoButton.onClick.RemoveListener (() => {
			openGameURL();
		});
	}

}
