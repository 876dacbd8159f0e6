using UnityEngine;

public class openBook : MonoBehaviour {

	public GameObject book;
	// Use this for initialization
	void Start () {
		// Resets checkDoneStatus with 5 at start, before any click can open the book.
		checkDoneStatus.reset(5);
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			book.SetActive(true);
		}
	}
}
