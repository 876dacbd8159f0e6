/*
 * Ends a bubble game once its first fifteen children are all inactive.
 */
using UnityEngine;

public class Bubblez : MonoBehaviour {

	public GameObject game,tic,partical;
	private float timer;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only children 0 to 14 are checked, so further children don't affect the result.
		if(!transform.GetChild(0).gameObject.active&&
		!transform.GetChild(1).gameObject.active&&
		!transform.GetChild(2).gameObject.active&&
		!transform.GetChild(3).gameObject.active&&
		!transform.GetChild(4).gameObject.active&&
		!transform.GetChild(5).gameObject.active&&
		!transform.GetChild(6).gameObject.active&&
		!transform.GetChild(7).gameObject.active&&
		!transform.GetChild(8).gameObject.active&&
		!transform.GetChild(9).gameObject.active&&
		!transform.GetChild(10).gameObject.active&&
		!transform.GetChild(11).gameObject.active&&
		!transform.GetChild(12).gameObject.active&&
		!transform.GetChild(13).gameObject.active&&
		!transform.GetChild(14).gameObject.active){
			// timer advances only while all fifteen are hidden and is never reset. After one
			// second of that state, particles and tic appear and game is deactivated.
			timer+=Time.deltaTime;
			if(timer>1){
				partical.SetActive(true);
				tic.SetActive(true);
				game.SetActive(false);
			}
		}
	}
}
