using UnityEngine;

public class leterSorySelection : MonoBehaviour {

	public GameObject textSory;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnClick(){
		// The button's Image sprite becomes the sticker; particles mark the button and the
		// sticker.
		textSory.GetComponent<SpriteRenderer>().sprite = GetComponent<UnityEngine.UI.Image>().overrideSprite;
		ShowParticles.ClickCall(transform.position);
		ShowParticles.ClickCall(textSory.transform.position);
		if(AppController.isSound){
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
