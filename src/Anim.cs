/*
 * Plays a pop-in animation. Each frame the object grows from zero scale and moves from
 * BriririoScrool.iniPos toward wareAble. Past time 1 it triggers smiles, or swaps the dog faces,
 * and shows the particle effect at pos. It also shows wareAble with this object's sprite, and
 * deactivates itself after time 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Anim : MonoBehaviour
{
	
	public GameObject wareAble;
	public GameObject partical,sad,happy,toung;
	public Animator an,an1;
	public Vector3 pos;
	float time;
	public bool dogScene,babyMix;
	/// <summary>
	/// Resetting the timer and scale lets each activation replay the animation from the start.
	/// </summary>
	void OnEnable(){
		time=0;
		transform.localPosition=new Vector3(-3.41f,0,0);
		transform.localScale=new Vector3(0,0,0);
	}
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		// time rises by 0.07 per frame, not per second, so about 15 frames reach 1 and about 29
		// reach 2.
		time+=0.07f;
		if(time<2){
			if(AppController.isSound&&!GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Play();
			}
			// Lerp clamps t to 1, so between time 1 and 2 the object rests on the target at full
			// scale.
			transform.localPosition=Vector3.Lerp(BriririoScrool.iniPos,wareAble.transform.localPosition,time);
			transform.localScale=Vector3.Lerp(new Vector3(0,0,0),new Vector3(1,1,1),time);
		}
		if(time>1){
			if(!dogScene){
				an.SetBool("smile",true);
				if(babyMix){
					an1.SetBool("smile",true);
				}
			}
			if(dogScene){
				happy.SetActive(true);
				sad.SetActive(false);
				toung.SetActive(true);
			}
			partical.SetActive(true);	
			partical.transform.position=pos;
			wareAble.SetActive(true);
			wareAble.GetComponent<SpriteRenderer>().sprite=GetComponent<SpriteRenderer>().sprite;
			
		}
		if(time>2)
		{
			gameObject.SetActive(false);
		}
	}
}
