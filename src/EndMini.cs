/*
 * endLevel tears the minigame down: destroys every object tagged "stones" or "bubble", reactivates
 * the camera saved in MudController, clears isMiniGameOn and destroys this object's whole root.
 */
using UnityEngine;

public class EndMini : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void endLevel () {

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
