using UnityEngine;

public class activeChkList : MonoBehaviour {

	public GameObject list;
	public GameObject homeBtn;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn)
		{
			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
			// Moves the list to state 2 and hides the home button and this button.
			list.GetComponent<Animator>().SetInteger("state",2);
			homeBtn.SetActive(false);
			gameObject.SetActive(false);
		}
	}
}
