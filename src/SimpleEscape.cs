/*
 * Fixes the camera at a 9:16 aspect and keeps the screen awake. On Escape it loads scene sceneNo,
 * first showing an interstitial when that scene is 1.
 */
using UnityEngine;

public class SimpleEscape : MonoBehaviour {
	public int sceneNo;
	public Color fadeColor;

	void Start () {
		Camera.main.aspect = 0.5625f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Update () {
		// Escape is ignored while either dialogue flag is set.
		if (!AppController.isDialogue && Input.GetKeyUp (KeyCode.Escape) && !enableMomSelectionDialoge.isDialogeActive) {
			if(sceneNo ==1){
				if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu)){
					ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
				}
				else
				{
					// Requests a Chartboost ad for a later press while AdMob covers this one.
					ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
					Debug.Log("Cb Pangay from MainMenu failover");
					GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				}
			}
			Application.LoadLevel (sceneNo);
		}
	}
}
