/*
 * Sound toggle whose sprite is the source of truth. A tap swaps between the on and off sprites,
 * and every Update copies the shown sprite back into AppController.isSound. Taps are ignored while
 * the quit dialog is open.
 */
using UnityEngine;

public class Soundbtn : MonoBehaviour {

	public 	Sprite on;
	public 	Sprite off;
	private SpriteRenderer sr;
	
	// Use this for initialization
	void Awake () 
	{
		sr = GetComponent<SpriteRenderer>();
				
		if(!AppController.isSound)
		{
			sr.sprite = off;
		}
	}
	
	void Update () 
	{
		pic();
		
		// If the sprite is neither on nor off, isSound is left as it was.
		if(sr.sprite == on)
		{
			AppController.isSound = true;
		}
		else if(sr.sprite == off)
		{
			AppController.isSound = false;
		}
		
	}
	
	private void pic()
	{
		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !EscapeScript.isQuitDialogOpen)
		{
			if(AppController.isSound)
			{
				Utility.SoundPollInitCall();
			}
			
			if(sr.sprite == on)
			{
				sr.sprite = off;
			}
			else
			{
				sr.sprite = on;
			}
		}
	}
}
