using UnityEngine;

public class dbBtnCross : MonoBehaviour {

	public GameObject DialogBox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Clicking this collider only hides DialogBox; nothing else is reset.
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			DialogBox.SetActive(false);
		}
	}
}
