/*
 * Fetches the current Android activity once in Awake and keeps it in static fields, so other
 * scripts can call Java methods on it.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static AndroidJavaClass GAClass = null;
	public static AndroidJavaObject GAActivity = null;

	void Awake () {
		GAClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		GAActivity = GAClass.GetStatic<AndroidJavaObject> ("currentActivity");
	}
	
	void Update () {
	
	}

}
