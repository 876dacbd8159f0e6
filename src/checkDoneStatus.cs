/*
 * Tracks which tasks of a level are complete in the static checkDone array. OnEnable shows a tick
 * for each finished task and hides the Deactive objects, which are restored on disable. Done marks
 * one task; when every entry is true, it celebrates, shows an interstitial ad and loads scene 2.
 * reset must run before either, since checkDone starts null.
 */
using UnityEngine;

public class checkDoneStatus : MonoBehaviour {

	public GameObject[] tick;
	public GameObject[] Deactive;
	public static bool[] checkDone;
	// Use this for initialization
	void OnEnable () {
	if(AppController.isSound){
			GetComponent<AudioSource>().Play();
		}
		// tick needs at least as many entries as checkDone.
		for(int i = 0; i < checkDone.Length; i++)
		{
			if (checkDone[i] == true)
			{
				tick[i].SetActive(true);
			}
			else
			{
				tick[i].SetActive(false);
			}
		}

		foreach (GameObject item in Deactive)
		{
			item.SetActive(false);
		}
	}

	void OnDisable()
	{
		foreach (GameObject item in Deactive)
		{
			item.SetActive(true);
		}
	}

	public static void reset(int totalItems)
	{
		// All entries start false; with totalItems 0, any later Done call is out of range.
		checkDone = new bool[totalItems];
	}

	public static void Done(int index)
	{

		checkDone[index] = true;
		bool nextLevel = true;

		foreach (bool item in checkDone)
		{
			if (item != true)
			{
				nextLevel = false;
			}
		}

		if (nextLevel)
		{
			ShowParticles.Celebration ();
			AppController.MainMenuAd = false; 
			AppController.AdTimer = 0;
			// Shows the cached Chartboost ad if there is one; otherwise it requests one for next
			// time and falls back to the interstitial on the object named AdMob.
			if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.GameLoopEnd)) {
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
			} else {
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
				Debug.Log("Cb Pangay from GameLoopEnd failover");
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}
			AppController.chartBoostMainMenu = true;
			// Loads the scene at build index 2.
			Application.LoadLevel (2);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
