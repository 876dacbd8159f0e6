/*
 * Starts one looping background track that survives scene loads. The static AudioBegin flag stops
 * later copies from adding a second source.
 */
using UnityEngine;

public class SoundInit : MonoBehaviour {

	public AudioClip SoundClip;
	private AudioSource SoundSource;
	public static bool AudioBegin=false;
	void Awake() {
		
		// If music is off at the first load, a later instance can still start the track.
		if (AppController.isMusic && !AudioBegin) {
			DontDestroyOnLoad(gameObject);
			SoundSource = gameObject.AddComponent<AudioSource> ();
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume=0.8f;
			SoundSource.Play ();
			AudioBegin = true;
		}
	}


	void Start () {

	}

	void Update () {

	}
}
