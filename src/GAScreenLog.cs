/*
 * Reports the loaded scene's name as a screen view through the activity that GoogleAnalytics
 * stores.
 */
using UnityEngine;

public class GAScreenLog : MonoBehaviour {
	private string screenName;

	void Start(){
		screenName = Application.loadedLevelName;
		GoogleAnalytics.GAActivity.Call ("generateGAScreenView",screenName);
	}

	void Update () {
	}
}
