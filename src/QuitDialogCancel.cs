using UnityEngine;

public class QuitDialogCancel : MonoBehaviour {

	public GameObject parent;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if(Utility.isClickedUp_2D (GetComponent<Collider2D>()) && !AppController.isDialogue)
		{
			// Clearing isQuitDialogOpen lets the sound button take taps again, since it ignores them
			// while this flag is set.
			EscapeScript.isQuitDialogOpen = false;
			Utility.SoundPollInitCall();
			parent.GetComponent<Animator>().SetTrigger("on");
		}
	}
}
