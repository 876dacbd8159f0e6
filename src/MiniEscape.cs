/*
 * Forces a 9:16 camera aspect and keeps the screen awake; releasing Escape during a minigame
 * destroys its "stones" and "bubble" objects, restores MudController's camera, clears isMiniGameOn
 * and destroys this root.
 */
using UnityEngine;

public class MiniEscape : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Camera.main.aspect = 9.0f / 16.0f;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape) && MudController.isMiniGameOn) {

			GameObject[] go = GameObject.FindGameObjectsWithTag ("stones");
			
			for (int i = 0; i < go.Length; i++)
				
				Destroy (go [i]);

			GameObject[] gos = GameObject.FindGameObjectsWithTag ("bubble");
			
			for (int i = 0; i < gos.Length; i++)
				
				Destroy (gos [i]);
			
			MudController.ourCamera.SetActive (true);

			MudController.isMiniGameOn = false;
			
			Destroy (transform.root.gameObject);

		}
	}
}
