/*
 * Home button: when released before the level is complete, it destroys all "stones" and "bubble"
 * objects, reactivates MudController's saved camera, clears isMiniGameOn and destroys this
 * object's root.
 */
using UnityEngine;

public class GoHome : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Utility.isClickedUp_2D(GetComponent<Collider2D>()) && !MiniController.isLevelComplete) {

			Utility.SoundPollInitCall();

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
