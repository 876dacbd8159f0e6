/*
 * Plays the clip list on this object's AudioSource, restarting from the first clip whenever
 * enabled and stepping to the next on each click of its 2D collider.
 */
using UnityEngine;

public class musickPayer : MonoBehaviour {

    public AudioClip[] audio;
    private int currentIndex;
    private AudioSource audioSource;

    // Use this for initialization
    void Awake () {
	    // Awake runs before OnEnable, so the source is set before the first Play.
	    audioSource=GetComponent<AudioSource>();
	}
	
	void OnEnable () {
        currentIndex = 0;
	    audioSource.clip=audio[currentIndex];
	    audioSource.Play();
	}
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>())&&!MiniController.isWinItOn&&!MudController.isMiniGameOn)
        {
            // With three clips, index 2 wraps back to 0.
            currentIndex = (currentIndex + 1) % audio.Length;
            audioSource.Stop();
            audioSource.clip = audio[currentIndex];
            audioSource.Play();
        }
	}
}
