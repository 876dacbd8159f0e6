using UnityEngine;

public class leterColorSelecton : MonoBehaviour {

	public int colorNumber;
	// Use this for initialization
	void Start () {
		AppController.isReadyToPaint = true;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnClick(){
		AppController.isReadyToPaint = true;
		// colorNumber indexes newColoringRJ.colorValue, so it must fit that array.
		AppController.paintColorSelected = colorNumber;
		ShowParticles.ClickCall(transform.position);
		if(AppController.isSound){
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
