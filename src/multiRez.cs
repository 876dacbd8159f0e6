using UnityEngine;

public class multiRez : MonoBehaviour {

	void Awake(){
		// The screen stays awake, and 0.5625 is 9:16.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void Start () {
		Camera.main.aspect = 0.5625f;
	}
	void Update () {
	}
}
