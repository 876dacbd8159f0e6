/*
 * Colour button: a tap stores index as AppController.colorNumber and redraws the bag from
 * allBags[textureSelected]. Each colour button therefore holds its colour in every texture; for
 * example, with texture 1 chosen, the button for colour 2 shows its own allBags[1].
 */
using UnityEngine;

public class changeBagColor : MonoBehaviour {

	public Sprite[] allBags;
	public GameObject bag;
	public int index;

	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())  && !MiniController.isWinItOn   && !MudController.isMiniGameOn)
		{
			
			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
			ShowParticles.ClickCall(transform.position);
			transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
			Invoke("Fun",0.1f);
			AppController.colorNumber = index;
			bag.GetComponent<SpriteRenderer>().sprite = allBags[AppController.textureSelected];
		}
	}

	void Fun()
	{
		
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}

}
