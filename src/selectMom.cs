/*
 * Mom choice in the selection dialog. A tap copies this object's sprite to chotimami and stores
 * index as AppController.momSelected, which activeCharacter reads. It then clears the dialog flag
 * so switchLevel buttons respond again, and hides the dialog.
 */
using UnityEngine;

public class selectMom : MonoBehaviour {

	public int index;
	public GameObject chotimami;
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			
			if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
			chotimami.GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
			AppController.momSelected = index;
			enableMomSelectionDialoge.isDialogeActive = false;
			transform.parent.gameObject.SetActive(false);
		}
	}
}
