/*
 * Closes the letter dialog when this collider is clicked: it clears btnLeterScript.IsLeterOpen,
 * shows the letter again and reports step 1 to checkDoneStatus. While enabled it hides btnHome.
 */
using UnityEngine;

public class btnCrossLeter : MonoBehaviour {

	public GameObject dlgLeterBox,Letter,btnHome;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			btnLeterScript.IsLeterOpen = false;
			dlgLeterBox.SetActive(false);
			Letter.SetActive(true);
			Debug.Log("Letter Done");
			checkDoneStatus.Done(1);
		}
	}

	void OnEnable(){
		if(AppController.isSound){
			gameObject.GetComponent<AudioSource>().Play();
		}
		btnHome.SetActive(false);
	}
	void OnDisable(){
		if(btnHome)btnHome.SetActive(true);
	}
}
