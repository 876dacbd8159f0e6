/*
 * Entry button for a mini game that counts as unlocked when MiniController reports status 1 for
 * levlNo. While it is unlocked, the winIt marker is hidden, and a tap shows keyGame after a short
 * scale bump. While it is locked, winIt is shown and a tap opens winItDialog instead.
 */
using UnityEngine;

public class activeTorchMiniGame : MonoBehaviour {

	public GameObject keyGame;
	public bool torch;
	public GameObject winItDialog;
	public GameObject winIt;
	public int levlNo;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		if(MiniController.getLevelStatus(levlNo) == 1)
		{
			winIt.SetActive(false);
			if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !MiniController.isWinItOn  && !MudController.isMiniGameOn)
			{
				transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
				Invoke("Fun2",1f); 
				Invoke("Fun",0.1f);
				if(torch)
				{
					// With torch set, the collider is turned off so the button cannot be tapped a
					// second time.
					gameObject.GetComponent<Collider2D>().enabled = false;
				}
				transform.parent.gameObject.SetActive(false);
			}
		}
		else
		{
			winIt.SetActive(true);
			if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>()))
			{
				winItDialog.SetActive(true);
			}
		}
	}
	
	void Fun()
	{
		keyGame.SetActive(true);
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
	void Fun2()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
