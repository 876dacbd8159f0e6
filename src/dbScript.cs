using UnityEngine;

public class dbScript : MonoBehaviour {
	public GameObject mainDb;
	void OnEnable () {
	}

	/// <summary>
	/// Private with no direct caller, so it runs only when invoked by name; it hides mainDb.
	/// </summary>
	void OnAnimEnd(){
		mainDb.SetActive(false);
	}

	void OnAnimStart(){
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
