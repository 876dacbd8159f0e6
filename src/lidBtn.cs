/*
 * Drives a two-click button. The first click starts the jug shaking and a two-second timer. A
 * click after the timer stops the shake and clears the lid's "lidin" flag. Clicks are ignored
 * while either mini-game flag is set.
 */
using UnityEngine;

public class lidBtn : MonoBehaviour {

	public static int Clickcount;
	public GameObject lid;
	public GameObject hand;
	public GameObject point;
	public GameObject jug;
	private float timer;
	bool test;
	bool test1;
	// Use this for initialization
	void Start () {
		Clickcount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// test1 only becomes true two seconds after the first click, so an earlier second click
		// only plays the sound.
		if (test) {
			timer+=Time.deltaTime;
			if(timer>2)
			{
				test1=true;
				test=false;
			}
		}
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
		{
			if (!MiniController.isWinItOn && !MudController.isMiniGameOn)
			{
				if(AppController.isSound)
				{
					if(!GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().Play();
					}
				}
				if(Clickcount==0)
				{
					point.SetActive(true);
					hand.SetActive(false);
					jug.GetComponent<Animator>().SetBool("jugshak",true);
					Clickcount=1;
					test = true;

				}
				else if(test1 && Clickcount==1)
				{
					point.SetActive(false);
					GetComponent<AudioSource>().Stop();
					lid.GetComponent<Animator>().SetBool("lidin",false);
					jug.GetComponent<Animator>().SetBool("jugshak",false);
					test1 = false;
				}

			}

		}
	}
}
