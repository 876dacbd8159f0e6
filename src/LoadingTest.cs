/*
 * Shows tool or winIt depending on the saved status of levlNo; a tap while no dialog or minigame
 * is open opens winItDialog for locked levels and only logs for unlocked ones.
 */
using UnityEngine;

public class LoadingTest : MonoBehaviour {

	public GameObject winItDialog;

	public Sprite winIt;

	public Sprite tool;

	public int levlNo;
	// Use this for initialization
	void Start () {

		if(MiniController.getLevelStatus(levlNo) == 1){
			GetComponent<SpriteRenderer>().sprite = tool;
		}
		else{
			GetComponent<SpriteRenderer>().sprite = winIt;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !MiniController.isWinItOn && !MudController.isMiniGameOn) {
			if(MiniController.getLevelStatus(levlNo) == 1){
				Debug.Log("do what you want");
			}
			else{
			
				winItDialog.SetActive(true);
			}
		}

	}
}
