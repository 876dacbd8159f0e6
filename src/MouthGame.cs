/*
 * While enabled, it keeps home, bar and chek hidden. Clicking cross hides this object, shows tic
 * and restores those three.
 */
using UnityEngine;

public class MouthGame : MonoBehaviour {

	public GameObject home,chek,bar,cross,tic;

	void OnEnable(){
		home.SetActive(false);
		bar.SetActive(false);
		chek.SetActive(false);
	}
	void Start () {
	
	}
	
	void Update () {
		if(Utility.isClicked_2D(cross.GetComponent<Collider2D>())){
			gameObject.SetActive(false);
			tic.SetActive(true);
			home.SetActive(true);
			bar.SetActive(true);
			chek.SetActive(true);
		}
	}
}
