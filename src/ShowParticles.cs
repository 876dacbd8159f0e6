using UnityEngine;

/// <summary>
/// The scene's particle effects, reached through statics: the click burst and the celebration.
/// </summary>
public class ShowParticles : MonoBehaviour {

	public ParticleSystem clickParticles;
	public GameObject celebration;
	static ShowParticles current;

	void Awake () {
		current = this;
	}

	public static void ClickCall(Vector3 position){
		if(!current)
			return;
		current.clickParticles.transform.position = position;
		current.clickParticles.Stop();
		current.clickParticles.Play();
	}

	public static void Celebration(){
		if(!current)
			return;
		current.celebration.SetActive(true);
		trigerAnim.PlayCheer();
	}
}
