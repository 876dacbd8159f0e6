using UnityEngine;
using UnityEngine.UI;

public class OnClickForTalrorel : MonoBehaviour {

	public static bool test=true;
	public AudioClip on,off;
	public string path,path1,path2;
	public bool check;
	public GameObject objectAnim;
	public GameObject[] otherItem;
	public static Vector2 iniPos;
	public GameObject AnimObject,otherObject;
	public static Sprite damiSprite;				
	void OnEnable(){
		if(!check){
			// The sprite path is path plus the object name in parentheses. For example, path "Hat"
			// and object "2" load "Hat (2)".
			gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>(path +" ("+gameObject.name+")");
		}
	}
	
	
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	public void click(){
		if(AppController.isSound&&!GetComponent<AudioSource>().isPlaying)	{
			GetComponent<AudioSource>().Play();
		}
		iniPos=Utility.getPositionVector2();
		Debug.Log (test);	
		ShowParticles.ClickCall(iniPos);
		// test and damiSprite are static, so they are shared by every instance. Loading the same
		// sprite as last shown hides both objects and clears the state, so the item that is on
		// comes off.
		if(test){			
			AnimObject.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>(path1 +" ("+gameObject.name+")");//CHANGE ANIMATION
			if(AnimObject.GetComponent<SpriteRenderer>().sprite!=damiSprite){
				AnimObject.SetActive(true);
				damiSprite=AnimObject.GetComponent<SpriteRenderer>().sprite;
			}else{
				AnimObject.SetActive(false);
				otherObject.SetActive(false);
				test=true;
				damiSprite=null;
			}
		}
	}
	public void Button(){
		if(AppController.isSound&&!GetComponent<AudioSource>().isPlaying)	{
			GetComponent<AudioSource>().Play();
		}
		iniPos=Utility.getPositionVector2();
		gameObject.GetComponent<Image>().sprite=Resources.Load<Sprite>(path2);
		objectAnim.SetActive(true);
		ShowParticles.ClickCall(iniPos);
		// Hides the rest of the group so only this button's animation stays on.
		for(int i=0 ;i <otherItem.Length;i++){
			otherItem[i].SetActive(false);
		}	
	}
}
