/*
 * Opens the hat choice. A tap hides its parent, and 0.1 seconds later Fun shows the hat and its
 * scroller and undoes the 0.2 scale bump. As in bagCrossClicked, itemCountChk lets only the first
 * tap show the tick and add to SafiItemCount.
 */
using UnityEngine;


public class enableHat : MonoBehaviour {

	public GameObject hat;
	public GameObject hatScroller;
	private bool itemCountChk;
	public GameObject tick;
	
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
			
			if(!itemCountChk){
				tick.SetActive(true);
				
				AppController.SafiItemCount++;
				
				itemCountChk = true;
			}
			transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
			Invoke("Fun",0.1f);
			transform.parent.gameObject.SetActive(false);
		}		
			
			
			
			
	}

	void Fun()
	{
		hat.SetActive(true);
		hatScroller.SetActive(true);
		
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
	void Fun2()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
