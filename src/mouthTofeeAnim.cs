/*
 * Switches which of the lips objects is active, clears Animator bools, and shows the hand,
 * thumbs-up, thought cloud and bar objects. Its handlers have no callers in this class, so they
 * are reached by name, as animation events do. lips needs at least five entries.
 */
using UnityEngine;

public class mouthTofeeAnim : MonoBehaviour {
	public GameObject thinkCloud;
	public GameObject hand1;
	public GameObject thumbsUp;
	public GameObject mainBar;
	public GameObject tofeeBar;
	public GameObject tic;
	public GameObject[] lips;
	public bool isburger;
	public bool isTofee;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// Counts thoughts in dragTofee.countthoughts. The values 0, 1 and 2 show the cloud and
	/// increment the count, so the fourth call, seeing 3, resets it to 0 and swaps tofeeBar for
	/// mainBar with the tick shown.
	/// </summary>
	void ChangeBool()
	{
		GetComponent<Animator> ().SetBool ("doit", false);
		if (dragTofee.countthoughts <= 2) {
			thinkCloud.SetActive (true);
			dragTofee.countthoughts++;
		} else if (dragTofee.countthoughts > 2) {
			dragTofee.countthoughts = 0;
			tofeeBar.SetActive (false);
			mainBar.SetActive (true);
			lips [2].SetActive (false);
			lips [0].SetActive (true);
			tic.SetActive (true);
		}
	}
	/// <summary>
	/// Returns to lips[0] alone, hides the thumbs-up, shows hand1 and clears burgerin.
	/// </summary>
	void changeBurgerBool()
	{
		lips [0].SetActive (true);
		lips [1].SetActive (false);
		lips [2].SetActive (false);
		lips [3].SetActive (false);
		lips [4].SetActive (false);
		thumbsUp.SetActive (false);
		hand1.SetActive (true);
		GetComponent<Animator> ().SetBool ("burgerin", false);
	}
	void changeEatingLipsBurger()
	{
		lips [0].SetActive (false);
		lips [1].SetActive (false);
		lips [2].SetActive (true);
		lips [3].SetActive (false);
		lips [4].SetActive (false);
	}
	/// <summary>
	/// Performs the same reset as the burger case, but only when isTofee is set, and no Animator
	/// bool is cleared.
	/// </summary>
	void changeTofeeBool()
	{
		if (isTofee) {
			lips [0].SetActive (true);
			lips [1].SetActive (false);
			lips [2].SetActive (false);
			lips [3].SetActive (false);
			lips [4].SetActive (false);
			thumbsUp.SetActive (false);
			hand1.SetActive (true);
		}
	}
	void changeEatingLipstoffe()
	{
		lips [0].SetActive (false);
		lips [1].SetActive (false);
		lips [2].SetActive (true);
		lips [3].SetActive (false);
		lips [4].SetActive (false);
	}
void SoundOn()
{
		// The isPlaying check keeps repeated calls from restarting a sound that is already
		// running.
		if (AppController.isSound && !GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Play();
		}
}
}
