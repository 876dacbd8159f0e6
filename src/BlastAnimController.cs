using UnityEngine;

public class BlastAnimController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called from the blast animation's final event to hide the effect.
	/// </summary>
	public void ATAnimENd(){
		gameObject.SetActive (false);
	}
}
