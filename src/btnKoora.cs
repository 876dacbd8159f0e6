/*
 * One-shot click handler that is ignored while the MiniController or MudController flags are set.
 * It hides every listed object, sets the broom's animator speed to 1, shows the hint and sets
 * KoorAnimScript.isclickAllow.
 */
using UnityEngine;

public class btnKoora : MonoBehaviour {
	public GameObject[] ItemToDeactive;
	public GameObject broom,hint;
	bool isDone;
	// Use this for initialization
	void Start () {
		isDone = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())&&!isDone&&!MiniController.isWinItOn&&!MudController.isMiniGameOn){
			KoorAnimScript.isclickAllow  = true;
			// isDone keeps later clicks from repeating this.
			isDone = true;
			foreach(GameObject item in ItemToDeactive){
				item.SetActive(false);
			}
			broom.GetComponent<Animator>().speed = 1;
			hint.SetActive(true);
			if(AppController.isSound){
				gameObject.GetComponent<AudioSource>().Play();
			}
		}
	}
}
