/*
 * On load, clears the main-menu ad flag, then shows a cached Chartboost game-loop-end
 * interstitial, or else requests one for later and shows the AdMob interstitial instead.
 */
using UnityEngine;

public class ChartBoostEnd : MonoBehaviour {

	void Awake () {
		//MainMenu No AD
		AppController.MainMenuAd = false;
		if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameLoopEnd)){
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
		}
		else
		{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
			Debug.Log("Cb GameLoopEnd Failover");
			// Needs an object named AdMob carrying GoogleMobileAdsDemoScript in the scene.
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}

	void Start () {
	
	}

	void Update () {
	}
}
