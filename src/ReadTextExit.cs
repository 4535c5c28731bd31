/*
 * Downloads a text from Constant.EXIT_URL and splits it on '&' into an image URL and a link. The
 * loaded image is kept as mImg for LoadImage. OnExitClick opens the link once the image exists,
 * and Constant.OFFLINE_EXIT_URL otherwise.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class ReadTextExit : MonoBehaviour {

    public Sprite mImg;
    public string[] splitString;

    IEnumerator Start() {

        WWW w = new WWW(Constant.EXIT_URL);

        yield return w;

        if (w.error != null) {

            Debug.Log("Error .. " + w.error);
        }
        else {

            splitString = w.text.Split('&');

            StartCoroutine(LoadImageFromURL(splitString[0]));
        }

    }



    IEnumerator LoadImageFromURL(string url) {

        using (WWW www = new WWW(url)) {

            yield return www;

            Debug.Log(www.text);

            // A failed image download leaves mImg null, which routes clicks to the offline URL.
            if (www.error == null)
                mImg = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));

        }
    }


    public Sprite LoadImage() {
        return mImg;
    }

    public void OnExitClick() {

        // mImg is assigned only after the text download succeeded, so splitString is filled here.
        if (mImg != null) {
            Application.OpenURL(splitString[1]);
        }
        else {
            Application.OpenURL(Constant.OFFLINE_EXIT_URL);
        }
    }
}
