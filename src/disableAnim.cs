using UnityEngine;

public class disableAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an Animator on this object; stays off until re-enabled.
		this.gameObject.GetComponent<Animator>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
