/*
 * Toggles active when this object is tapped outside dialogs and minigames; in soap mode a tap here
 * shows point and a tap on active hides it.
 */
using UnityEngine;

public class Shawer : MonoBehaviour {

	public GameObject active;

	public GameObject point;

	public bool isSoap;

	private bool test = true;

	void Start () {
	
	}
	
	void Update () {

		if(isSoap && Utility.isClicked_2D(active.GetComponent<Collider2D>()) &&  !MiniController.isWinItOn && !MudController.isMiniGameOn && test){
			
			point.SetActive(false);
		}


		if(Utility.isClicked_2D(GetComponent<Collider2D> ()) && !MiniController.isWinItOn && !MudController.isMiniGameOn){
			if(isSoap){
				point.SetActive(true);
			}
			if(active.active){
				active.SetActive (false);
			}else{
				active.SetActive (true);
			}
		}
	}
}
