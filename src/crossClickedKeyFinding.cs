/*
 * Close button for the key-finding panel. A tap plays the click effect, shows the main item
 * scroller and the tick, and hides its parent panel. The 0.2 scale bump is undone by Fun 0.1
 * seconds later.
 */
using UnityEngine;

public class crossClickedKeyFinding : MonoBehaviour {
	
	public  GameObject mainItemScroller;
	public GameObject tic;
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !MiniController.isWinItOn  && !MudController.isMiniGameOn)
		{

			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
			ShowParticles.ClickCall(transform.position);
			transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
			Invoke("Fun",0.1f);
			mainItemScroller.SetActive(true);
			tic.SetActive(true);
			transform.parent.gameObject.SetActive(false);
		}
	}
	
	void Fun()
	{

		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
}
