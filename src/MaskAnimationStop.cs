/*
 * Holds argument-free methods that aren't called in this code. Awake disables the Animator when
 * animatoroff is set.
 */
using UnityEngine;

public class MaskAnimationStop : MonoBehaviour {
	public bool animatoroff;
	int count;	
	public GameObject lips,lips1,tic,tic4,tic5;
	void Awake(){
		if(animatoroff){
			GetComponent<Animator>().enabled=false;
		}
	}
	void Start () {	
	}
	
	void Update () {
		
	}
	void SoundOn(){
		if(AppController.isSound&&!GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}
	}
	void Breath(){
		// count is shared by Breath and babyTv and never reset. Breath acts on the second call and
		// babyTv on the fourth, counting calls to either.
		count+=1;
		if(count==2){
			gameObject.SetActive(false);
			tic.SetActive(true);
		}
	}
	void babyTv(){
		count+=1;
		if(count==4){
			gameObject.transform.parent.gameObject.SetActive(false);
			tic5.SetActive(true);
		}
	}
	void bellyCream(){
		tic4.SetActive(true);
	}
	void madicenaEat(){
		lips.SetActive(true);
		lips1.SetActive(false);
		gameObject.SetActive(false);
	}
}
