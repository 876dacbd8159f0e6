/*
 * Item button: both handlers play its sound when sound is on and store
 * Utility.getPositionVector2() in the shared static iniPos; click shows AnimObject with a sprite
 * chosen by name, and Button switches Animator "in" states.
 */
using UnityEngine;

public class BriririoScrool : MonoBehaviour {

	public string path;

	public string path1;

	public bool check;

	public bool stick;

	public Animator objectAnim;
	
	public Animator[] otherItem;

	public static Vector2 iniPos;

	public GameObject AnimObject;

	public GameObject partical;

	void OnEnable(){

		if(!check){
			// Unless check is set, the sprite loads from Resources at path + object name + ")".
			gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(path + gameObject.name + ")");
		}
	}
	void Start () {
	}

	void Update () {
		
	}
	public void click(){

		if(AppController.isSound && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}

		iniPos = Utility.getPositionVector2 ();

		AnimObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>(path1 + gameObject.name + ")");
		AnimObject.SetActive (true);
	}

	public void Button(){

		if(AppController.isSound && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}

		iniPos = Utility.getPositionVector2 ();

		// otherItem is set false afterwards, so listing objectAnim there would undo this.
		objectAnim.SetBool ("in", true);

		for (int i = 0; i < otherItem.Length; i++) {			
			otherItem [i].SetBool ("in", false);					
		}
	}
}
