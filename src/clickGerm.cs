/*
 * Clicking a germ disables its collider and Animator, shows splash, hides killgerm and adds to the
 * static germcount shared by all germs. At five or more, medicineBar shows, germsDb hides and the
 * count resets.
 */
using UnityEngine;

public class clickGerm : MonoBehaviour {

	public GameObject splash,killgerm,germsDb,medicineBar;
	public static int germcount;
	
	void Start () {
	
	}
	
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())&&!MiniController.isWinItOn && !MudController.isMiniGameOn){
			GetComponent<Collider2D>().enabled=false;
			GetComponent<Animator>().enabled=false;
			splash.SetActive(true);
			killgerm.SetActive(false);
			germcount+=1;
		}		
		if(germcount>=5){
			medicineBar.SetActive(true);
			germsDb.SetActive(false);
			germcount=0;
		}
	}
}
