/*
 * Play button. On the main menu, it pre-loads Chartboost interstitials when enabled and shows the
 * Static one on a tap if it is ready. Whether or not an ad is shown, a tap loads scene index 2.
 */
using UnityEngine;
using ChartboostSDK;

public class NewPlay: MonoBehaviour
{
	public bool isMainMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		Debug.Log("cache Calls");
		if(isMainMenu)
		{
			Chartboost.cacheInterstitial(CBLocation.Static);
			Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D (GetComponent<Collider2D>()))
		{
			//chart boost add
			if(isMainMenu)
			{		
				if(Chartboost.hasInterstitial(CBLocation.Static))
				{
					Chartboost.showInterstitial(CBLocation.Static);
				}
				else
				{
					// When no Static ad is cached, it requests one for next time and clears
					// AppController.isDialogue.
					Chartboost.cacheInterstitial(CBLocation.Static);
					Debug.Log("Cb Pangay Static FailOver");
					AppController.isDialogue =false;
				}
			}
			
			Application.LoadLevel(2);
		}
	}
}
