/*
 * Close button for the hat scroller. A tap shows the main item bar and hides the scroller, which
 * is its parent. Fun runs 0.1 seconds later, plays the celebration and undoes the 0.2 scale bump.
 */
using UnityEngine;

public class hatScrollercrossclicked : MonoBehaviour {

	public GameObject mainItemBar;
	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
	
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !MiniController.isWinItOn  && !MudController.isMiniGameOn)
		{
			ShowParticles.ClickCall(transform.position);
					mainItemBar.SetActive(true);	
					
					transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
					Invoke("Fun",0.1f);
					
					
					transform.parent.gameObject.SetActive(false);
		}		
			
			
	}
	
	void Fun()
	{
		ShowParticles.Celebration();
		
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
}
