/*
 * Opens the letter dialog on click and hides the letter and bar.
 */
using UnityEngine;

public class btnLeterScript : MonoBehaviour {
	/// <summary>
	/// Static and shared with btnCrossLeter, which clears it on close. Until then it blocks
	/// reopening. Start resets it when the scene loads.
	/// </summary>
	public static bool IsLeterOpen;
	public GameObject leterDialog,letter,bar;
	// Use this for initialization
	void Start () {
		IsLeterOpen =false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsLeterOpen&&!MiniController.isWinItOn&&!MudController.isMiniGameOn&&Utility.isClicked_2D(GetComponent<Collider2D>())){
			if(AppController.isSound){
				gameObject.GetComponent<AudioSource>().Play();
			}
			leterDialog.SetActive(true);
			IsLeterOpen = true;
			letter.SetActive(false);
			bar.SetActive(false);
		}
	}
}
