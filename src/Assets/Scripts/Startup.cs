/*
 * Fixes the screen to portrait, then starts the AppsFlyer SDK with debug logging, asks for
 * conversion-data callbacks and sets a push project number.
 */
using UnityEngine.UI;
using UnityEngine;

public class Startup:MonoBehaviour
{

	void Start()
	{
		Screen.orientation=ScreenOrientation.Portrait;
		AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setIsDebug(true);
		AppsFlyer.setAppID ("YOUR_APP_ID");
		AppsFlyer.loadConversionData("StartUp", "didReceiveConversionData", "didReceiveConversionDataWithError");

		AppsFlyer.setGCMProjectNumber("YOUR_GCM_PROJECT_NUMBER");
	}

}
