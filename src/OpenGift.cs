/*
 * A tap marks the gift chosen; afterwards atPos1, atPos2 or atPos3 opens giftPack 0, 1 or 2, shows
 * popUp and the MudController tool sprite, and saves that level unlocked. endLevel runs the shared
 * minigame teardown.
 */
using UnityEngine;

public class OpenGift : MonoBehaviour {

	private bool isGiftSelected;

	public GameObject[] giftPack;

	public GameObject itemToUnlock;

	public GameObject popUp;

	public Color ourColor;

	void Start () {
	
	}
	
	void Update () {
		
		if(Utility.isClicked_2D(	GetComponent<Collider2D>())){
			
			// isGiftSelected is never cleared, so each later atPos call opens its gift too.
			isGiftSelected = true;
		}
	}
	
	void atPos1(){
		
		if(isGiftSelected){

			popUp.SetActive(true);

			// Speed 0 freezes this object's Animator at its current frame.
			GetComponent<Animator>().speed = 0.0f;

			// giftPack needs three entries, one per atPos callback.
			giftPack[0].GetComponent<Animator>().SetTrigger("on");

			itemToUnlock.GetComponent<SpriteRenderer>().sprite = MudController.toolSp;

			itemToUnlock.GetComponent<Animator>().SetTrigger("on");

			// Uses MudController.levelNo, the value LoadMiniGame published, rather than
			// MiniController.levelNo.
			MiniController.setLevelStatus(MudController.levelNo);
		}
		
	}
	
	void atPos2(){
		if(isGiftSelected){

			popUp.SetActive(true);

			GetComponent<Animator>().speed = 0.0f;

			giftPack[1].GetComponent<Animator>().SetTrigger("on");

			itemToUnlock.GetComponent<SpriteRenderer>().sprite = MudController.toolSp;

			itemToUnlock.GetComponent<Animator>().SetTrigger("on");

			MiniController.setLevelStatus(MudController.levelNo);
		}
		
	}
	
	void atPos3(){
		if(isGiftSelected){

			popUp.SetActive(true);

			GetComponent<Animator>().speed = 0.0f;

			giftPack[2].GetComponent<Animator>().SetTrigger("on");

			itemToUnlock.GetComponent<SpriteRenderer>().sprite = MudController.toolSp;

			itemToUnlock.GetComponent<Animator>().SetTrigger("on");

			MiniController.setLevelStatus(MudController.levelNo);
		}
		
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
