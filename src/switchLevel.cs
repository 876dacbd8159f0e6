/*
 * Scene button that loads level on a tap unless the mom selection dialog is open. Before loading,
 * it can run two separate ad paths, MainMenu and GameLoopEnd. Each path shows a cached Chartboost
 * interstitial if there is one; otherwise it requests one and shows the AdMob object's
 * interstitial.
 */
using UnityEngine;
using ChartboostSDK;

public class switchLevel : MonoBehaviour {

	public int level;
	public	Color color;
	public bool ForCbMainMenucall;
	public bool showAd;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Utility.isClicked_2D (GetComponent<Collider2D>()) &&  !enableMomSelectionDialoge.isDialogeActive)
		{
			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
		
			//chart boost add
			if(ForCbMainMenucall)
			{
				if(Chartboost.hasInterstitial(CBLocation.MainMenu))
				{
					Chartboost.showInterstitial(CBLocation.MainMenu);
				}
				else
				{
					Chartboost.cacheInterstitial(CBLocation.MainMenu);
					Debug.Log("Cb Pangay from MainMenu failover");
					GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
				}
				AppController.chartBoostMainMenu = true;
			}
			
			// This check does not depend on ForCbMainMenucall, so with both flags set, both ad
			// paths run on one tap.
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
			
			}
			Debug.Log("level badloo");
			// The scene loads whether or not an ad was shown.
			Application.LoadLevel(level);

		}
	}
}
