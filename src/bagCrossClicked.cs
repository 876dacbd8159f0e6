/*
 * Close button for the bag picker. A tap confirms the choice by copying newBag's sprite onto bag,
 * showing bag and the item scroller, and hiding the picker, which is this object's parent. The
 * first tap also shows the tick and counts one finished item.
 */
using UnityEngine;

public class bagCrossClicked : MonoBehaviour {

	public GameObject bag;
	public GameObject newBag;
	private bool itemCountChk;
	public GameObject itemScroller;
	public GameObject tick;
	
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
			ShowParticles.Celebration();
			bag.SetActive(true);
				// itemCountChk keeps SafiItemCount from rising more than once per instance,
				// however often the picker is closed.
				if(!itemCountChk){
				tick.SetActive(true);
				
				AppController.SafiItemCount++;
				
				itemCountChk = true;
			}
			
			transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
			Invoke("Fun",0.1f);
			bag.GetComponent<SpriteRenderer>().sprite =	newBag.GetComponent<SpriteRenderer>().sprite;
			itemScroller.SetActive(true);
			transform.parent.gameObject.SetActive(false);
			
			
			
		}
	}
	
	void Fun()
	{
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
}
