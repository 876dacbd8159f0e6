/*
 * Turns a tap on this object into a short sequence: the click sound, the "go" trigger on the
 * parent's Animator and a 0.2 scale bump. After 0.1 seconds Fun shows bagShow and undoes the bump,
 * and after one second Fun2 hides the parent. Taps are ignored while the MiniController win dialog
 * or a MudController mini game is on.
 */
using UnityEngine;

public class ActiveBagShoping : MonoBehaviour {

	public GameObject bagShow;
	public bool perfume;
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
			transform.parent.gameObject.GetComponent<Animator>().SetTrigger("go");
			if(perfume)
			{
				// With perfume set, the collider is switched off so a second tap during the
				// one-second wait cannot start the sequence again.
				gameObject.GetComponent<Collider2D>().enabled = false;
			}
			
			transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
			Invoke("Fun2",1f); 
			Invoke("Fun",0.1f);
			
					
		}
	}
	
	
	void Fun()
	{
		bagShow.SetActive(true);
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
	
	void Fun2()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
