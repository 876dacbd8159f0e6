/*
 * Counterpart of changeBagColor for textures: NewBag stores index as AppController.textureSelected
 * and draws allbags[colorNumber], so each texture button holds one sprite per colour. Update never
 * calls NewBag, so it runs only when something outside invokes it.
 */
using UnityEngine;

public class changeBagTexture : MonoBehaviour {

	public Sprite[] allbags;
	public int index;
	public GameObject bag;

	
	// Use this for initialization
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public  void	NewBag()
	{
		ShowParticles.ClickCall(transform.position);
		AppController.textureSelected = index;
		
		if(AppController.isSound)
		{
			GetComponent<AudioSource>().Play();
		}
		
		transform.localScale = new Vector3(transform.localScale.x+0.2f,transform.localScale.y+0.2f,transform.localScale.z);
		Invoke("Fun",0.1f);
		bag.GetComponent<SpriteRenderer>().sprite = allbags[AppController.colorNumber];
	}
	
	void Fun()
	{
		
		transform.localScale = new Vector3(transform.localScale.x-0.2f,transform.localScale.y-0.2f,transform.localScale.z);
	}
	
	
}
