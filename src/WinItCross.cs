using UnityEngine;

/// <summary>
/// When this object's collider is clicked, it triggers "off" on the parent's animator and plays a
/// sound if sound is enabled.
/// </summary>
public class WinItCross : MonoBehaviour {

	public GameObject parent;

	void Start () {
	
	}
	
	void Update () {
	    
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			Utility.SoundPollInitCall();
			parent.GetComponent<Animator>().SetTrigger("off");
			
			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
		}
	}
}
