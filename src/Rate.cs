/*
 * Opens external pages from button handlers: the game's store listing through the market URI
 * scheme, and two social media pages.
 */
using UnityEngine;

public class Rate : MonoBehaviour
{

    public void Rate_()
    {
        Application.OpenURL("market://details?id=" + "com.rendano.archerygames");

    }

    public void facebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGamePage");

    }
    public void googleplus() {
        Application.OpenURL("https://plus.google.com/000000000000000000000");

    }

}
