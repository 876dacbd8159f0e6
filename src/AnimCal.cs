/*
 * Holds parameterless handlers for the step, cutter, dry-milk, feeding, mud and juice scenes; each
 * switches a fixed group of the shared scene objects on or off, or starts and stops this object's
 * AudioSource. Each handler expects the star and lips arrays to be long enough for the indices it
 * uses. newThing is the only handler that keeps its own progress, which it holds in count.
 */
using UnityEngine;

public class AnimCal : MonoBehaviour {

	public 	Vector2 pos;
	public  GameObject thing;
	public 	GameObject cherecter;
	public  GameObject tic;
	public  GameObject partical;
	//step//
	public	GameObject[] star;
	//feeding//
	public GameObject[] lips;
	
	/// <summary>
	/// Number of stars newThing has shown so far; it runs from 0 to 3 and nothing here resets it.
	/// </summary>
	private int count;
	public AudioClip SoundClip;
	public AudioClip SoundClip1;
	AudioSource SoundSource;
	/// <summary>
	/// Static, so every AnimCal shares it; once babySoundSmile sets it, no instance starts the
	/// smile loop again, because nothing in this class sets it back to false.
	/// </summary>
	public static bool AudioBegin = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void lid()
	{
		star[0].GetComponent<Collider2D>().enabled = true;
	}
	
	void newThing()
	{
		if(AppController.isSound && !GetComponent<AudioSource>().isPlaying)
		GetComponent<AudioSource>().Play();
				
		// Trace from count 0: the first two calls show star[0] and then star[1], and bring thing
		// back each time. The third call also shows partical, tic and cherecter, then shows
		// star[2] and leaves thing hidden. A fourth call only hides this object.
		if(count == 2)
		{
			partical.SetActive(true);
			tic.SetActive(true);
			cherecter.SetActive(true);
		}
		if(count == 3)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(false);

			star[count].SetActive(true);

			count++;

			if(count < 3)
			{
				thing.SetActive(true);
			}
		}
	}
	
	//  Cutter game
	void CutterGame()
	{
		partical.SetActive(true);
		star[0].SetActive(true);
		// Requires star to hold at least six entries; enabling the colliders on star[2] to star[5]
		// makes them tappable.
		star[2].GetComponent<Collider2D>().enabled = true;
		star[3].GetComponent<Collider2D>().enabled = true;
		star[4].GetComponent<Collider2D>().enabled = true;
		star[5].GetComponent<Collider2D>().enabled = true;
		thing.SetActive(false);
		cherecter.GetComponent<Animator>().SetBool("weaping",true);
		star[1].GetComponent<Animator>().SetBool("weaping",true);
		gameObject.SetActive(false);
	}
	
	/// / Dry milk game
	
	void DryMilkActive()
	{
		thing.GetComponent<Collider2D>().enabled = true;
		cherecter.SetActive(true);
		cherecter.transform.position = pos;
	}
	
	// FEEDING OP
	
	void feeder()	// called
	{
		thing.SetActive(false);
		cherecter.SetActive(false);
	}
	void feeder1()	// Called
	{
		partical.SetActive(true);
		star[1].SetActive(true);
		star[0].SetActive(false);
	}
	
	void MenuCam()
	{
		star[2].GetComponent<Animator>().enabled = true;
		thing.SetActive(true);
		star[0].SetActive(true);
		star[1].SetActive(true);
		cherecter.SetActive(true);
		if(GetComponent<AudioSource>().isPlaying)
		GetComponent<AudioSource>().Stop();
	}
	void DogMud()
	{
		thing.SetActive(true);
		gameObject.SetActive(false);
	}
	void gandaKam()
	{
		partical.SetActive(true);
		thing.SetActive(true);
		gameObject.SetActive(false);
	}
	
	void SoundOn()
	{
		if(AppController.isSound && !GetComponent<AudioSource>().isPlaying)
		GetComponent<AudioSource>().Play();
	}
	void SoundOff()
	{
		if(AppController.isSound && GetComponent<AudioSource>().isPlaying)
		GetComponent<AudioSource>().Stop();
	}
	
	void babySoundSmile()
	{
		if(AppController.isSound && AudioBegin == false)
		{
				SoundSource = gameObject.GetComponent<AudioSource>();
				SoundSource.loop = true;
				SoundSource.clip = SoundClip;
				SoundSource.volume = .8f;
				SoundSource.Play();		   
				AudioBegin = true;
		}
	}
	
	/// <summary>
	/// Unlike babySoundSmile, this neither checks AudioBegin nor sets loop, so the clip keeps the
	/// source's current loop setting.
	/// </summary>
	void babySoundNormal()
	{
		if(AppController.isSound)
		{
				SoundSource = GetComponent<AudioSource> ();
				SoundSource.clip = SoundClip1;
				SoundSource.volume = .8f;
				SoundSource.Play();		   
			
		}
	}
	
	void Juice ()
	{
		gameObject.SetActive(false);
		lips[0].SetActive(false);
		lips[1].SetActive(false);
		lips[2].SetActive(false);
		// Of the five lips objects, only lips[3] is left visible.
		lips[3].SetActive(true);
		lips[4].SetActive(false);
	}
}
