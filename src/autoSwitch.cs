/*
 * Waits until all five tick objects are active, then leaves for scene level three seconds later.
 * When showAd is set, it first resets AppController's ad flags and timer and shows a Chartboost
 * GameLoopEnd interstitial. If none is cached, it falls back to the interstitial of the object
 * named AdMob.
 */
using UnityEngine;
using ChartboostSDK;

public class autoSwitch : MonoBehaviour {

	public GameObject[] allTicks;
	public int level;
	public	Color color;
	public bool showAd;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () 
	{
		
		// Requires allTicks to hold at least five entries.
		if(allTicks[0].activeInHierarchy && allTicks[1].activeInHierarchy && allTicks[2].activeInHierarchy && allTicks[3].activeInHierarchy &&allTicks[4].activeInHierarchy)
		{
			Invoke("Fun",3f);
		}
		
	}
	
	void Fun()
	{
		
			if(showAd)
			{
			AppController.MainMenuAd = false;
			AppController.AdTimer = 0f;
			
			if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
			{
				Chartboost.showInterstitial(CBLocation.GameLoopEnd);
			}
			else
			{
				Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
				Debug.Log("Cb Pangay from GameLoopEnd failover");
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}
			AppController.chartBoostMainMenu = true;
			}
	
		Application.LoadLevel(level);
	}
}
