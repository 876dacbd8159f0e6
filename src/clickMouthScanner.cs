/*
 * A click shows mouthScanner and disables the collider so it fires once. isScaner, an open dialog
 * or a mini game blocks it. GermsInsideMouth swaps the scanner and mainBar for germsDb.
 */
using UnityEngine;

public class clickMouthScanner : MonoBehaviour {

	public GameObject mouthScanner,mainBar,germsDb;
	public bool isScaner;
	void Start () {
	
	}
	
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())&&!isScaner&&!MiniController.isWinItOn && !MudController.isMiniGameOn){
			GetComponent<Collider2D>().enabled=false;
			mouthScanner.SetActive(true);
		}
	}
	void GermsInsideMouth(){
		mouthScanner.SetActive(false);
		mainBar.SetActive(false);
		germsDb.SetActive(true);
	}
}
