using UnityEngine;

public class enableMomSelectionDialoge : MonoBehaviour {
	
	public	GameObject dialoge;
	public static bool isDialogeActive;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
			// Set before the dialog opens; switchLevel ignores clicks while it is true, and
			// selectMom clears it.
			isDialogeActive = true;
			dialoge.SetActive(true);
		}
	}
}
