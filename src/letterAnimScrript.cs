using UnityEngine;

public class letterAnimScrript : MonoBehaviour {

	bool isStart;
	public GameObject bar;
	// Use this for initialization
	void OnEnable () {
		if(!isStart){
			ShowParticles.ClickCall(transform.position);
		}
	}
	void Awake(){
		isStart = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// First call only clears isStart, which also suppressed the first OnEnable particles; later
	/// calls show bar.
	/// </summary>
	void ActiveBar(){
		if(!isStart){
			bar.SetActive(true);
		}
		else
		{
			isStart = false;
		}
	}
}
