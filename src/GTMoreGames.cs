/*
 * Opens the publisher's store page, with the same Play Store link on Android and WebGL and an App
 * Store page on iOS, then logs the click; other platforms open nothing but still log it.
 */
using UnityEngine;

public class GTMoreGames : MonoBehaviour
{
	public void moreAppsButtonAction()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

        }
        else if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/developer/example-developer/idDEVELOPER_ID?mt=8");
        }

		GVAnalyticsManager.instance.LogEvent("ButtonHit_MoreApps");
	}
}
