/*
 * Has no per-frame logic. Its private methods can be reached only by name, for example from
 * animation events or SendMessage.
 */
using UnityEngine;

public class carAnim : MonoBehaviour {
	public GameObject[] objectToactive;
	// Use this for initialization
	void Start () {
	
	}
	

	void Update () {
	
	}
	void activeThem(){
		foreach(GameObject itemObj in objectToactive){
			itemObj.SetActive(true);
			Animator animObj = itemObj.GetComponent<Animator>();
			// An object without an Animator is only activated, with no trigger set.
			if(animObj){
				animObj.SetTrigger("start");
			}
		}
	}

	void playAudio(){
		if(AppController.isSound){
			gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void StopSound(){

		if(AppController.isSound){
			gameObject.GetComponent<AudioSource>().Stop();
		}
	}
}
