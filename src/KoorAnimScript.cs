/*
 * Drives a clickable animated item. A click on its collider resumes the Animator at speed 1 only
 * while the static isclickAllow is true; the other handlers pause the animation, play sounds and
 * finish the task.
 */
using UnityEngine;

public class KoorAnimScript : MonoBehaviour{

	Animator anim;
	public GameObject bar;
	public GameObject[] otherItemToActive;
	/// <summary>
	/// Static, so it is shared by every instance; Start resets it to false, and clicks are ignored
	/// until something sets it true.
	/// </summary>
	public static bool isclickAllow = false;
	public GameObject hint;
	void Start(){
		anim = GetComponent<Animator>();
		isclickAllow = false;
	}

	void Update(){
		if (Utility.isClicked_2D(GetComponent<Collider2D>()) && isclickAllow)
		{
			if (AppController.isSound) {
				transform.parent.GetComponent<AudioSource>().Play();
			}
			Debug.Log("click");
			anim.speed = 1;
			hint.SetActive(false);
		}
	}
	/// <summary>
	/// PlaySound, ItemDropSound, SetSpeed_0 and AnimEnd have no callers in this class; Unity can
	/// call such methods by name, as animation events do.
	/// </summary>
	void PlaySound(){
		if (AppController.isSound) {
			GetComponent<AudioSource> ().Play ();
		}
	}
	void ItemDropSound()
	{
		if (AppController.isSound) {
			hint.GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Pauses the animation; the hint appears only when clicking is allowed, inviting the click
	/// that sets the speed back to 1.
	/// </summary>
	void SetSpeed_0(){
		anim.speed = 0;
		if(isclickAllow){
			hint.SetActive(true);
		}
		if(AppController.isSound){
			GetComponent<AudioSource>().Stop();
			hint.GetComponent<AudioSource>().Stop();
		}
	}

	void AnimEnd()
	{
		gameObject.SetActive(false);
		bar.SetActive(true);
		foreach (GameObject item in otherItemToActive) {
			item.SetActive(true);
		}
		Debug.Log("Koora Anim Done ");
		ShowParticles.Celebration();
		// Marks task 0 complete, which loads the next level once all tasks are done.
		checkDoneStatus.Done(0);
	}
}
