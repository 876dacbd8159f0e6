/*
 * Clicking closes the parent object and shows mainBar and tic, except while a win dialog or mud
 * mini game is on.
 */
using UnityEngine;

public class crossMadicenBar : MonoBehaviour {

	public GameObject tic,mainBar;
	void Start () {
	
	}
	
	void Update () {
		if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>())&&!MiniController.isWinItOn && !MudController.isMiniGameOn){
			gameObject.transform.parent.gameObject.SetActive(false);
			mainBar.SetActive(true);
			tic.SetActive(true);
		}
	}
}
