using UnityEngine;

public class mudAnimScript : MonoBehaviour {

	public GameObject bar;
	public GameObject policeMan;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Both run only when invoked by name.
	/// </summary>
	void AnimEnd(){
		bar.SetActive(true);
	}
	void ActiveHuman(){
		policeMan.SetActive(true);
	}
}
