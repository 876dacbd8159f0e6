/*
 * Opens miniGame when this collider is clicked and plays its sound. The collider is then disabled
 * so the click fires once, and point is shown when kutakaam is set.
 */
using UnityEngine;

public class BarClick : MonoBehaviour {

	public GameObject miniGame,point,winItDialog,winIt;
	public bool kutakaam,mini;
	public int levlNo;
	void Start () {
	}

	void Update () {
		// In mini mode the level status gates it: status 1 allows the click and hides winIt, while
		// any other status shows winIt and a click opens winItDialog instead.
		if(mini){
			if(MiniController.getLevelStatus(levlNo)==1){
				winIt.SetActive(false);
				if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>())){
					if(AppController.isSound&&!GetComponent<AudioSource>().isPlaying){
						GetComponent<AudioSource>().Play();
					}
					gameObject.GetComponent<Collider2D>().enabled=false;
					miniGame.SetActive(true);
					if(kutakaam){
						point.SetActive(true);					
					}
				}
			}else{
				winIt.SetActive(true);
				if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>())){
					winItDialog.SetActive(true);
				}
			}
		}
		if(!mini){
			// Outside mini mode the click is ignored while MiniController.isWinItOn or
			// MudController.isMiniGameOn is set.
			if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>())&&!MiniController.isWinItOn && !MudController.isMiniGameOn){
				if(AppController.isSound&&!GetComponent<AudioSource>().isPlaying){
					GetComponent<AudioSource>().Play();
				}
				gameObject.GetComponent<Collider2D>().enabled=false;
				miniGame.SetActive(true);
				if(kutakaam){
					point.SetActive(true);					
				}
			}
		}
	}
}
