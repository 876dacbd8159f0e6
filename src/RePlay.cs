/*
 * On release it clears "stones" and "bubble" objects, reactivates MudController's saved camera,
 * additively loads sceneNo and destroys this root, leaving isMiniGameOn set.
 */
using UnityEngine;

public class RePlay : MonoBehaviour {

	public GameObject parent;

	public int sceneNo;

	public Color myColor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Utility.isClickedUp_2D(GetComponent<Collider2D>())) {

			Utility.SoundPollInitCall();

			GameObject[] go = GameObject.FindGameObjectsWithTag ("stones");
		
			for (int i = 0; i < go.Length; i++)			
				Destroy (go [i]);

			GameObject[] gos = GameObject.FindGameObjectsWithTag ("bubble");
						
						for (int i = 0; i < gos.Length; i++)			
								Destroy (gos [i]);

			MudController.ourCamera.SetActive (true);

			Application.LoadLevelAdditive (sceneNo);

			Destroy (transform.root.gameObject);
		}
	}
}
