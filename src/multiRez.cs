using UnityEngine;

public class multiRez : MonoBehaviour {

	void Awake(){
		// -1 keeps the screen awake, and 0.5625 is 9:16.
		Screen.sleepTimeout = -1;
	}
	void Start () {
		Camera.main.aspect = 0.5625f;
	}
	void Update () {
	}
}
