using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cap button: click() flies this cap in through the lerpAnim object, from where it was tapped.
/// </summary>
public class capClick : MonoBehaviour {

	public static Vector2 iniPos;
	public static bool myClick;
	public GameObject AnimObject;

	public void click(){
		if(AppController.isSound && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}
		iniPos = Utility.getPositionVector2();
		myClick = true;
		AnimObject.GetComponent<SpriteRenderer>().sprite = GetComponent<Image>().sprite;
		AnimObject.SetActive(true);
	}
}
