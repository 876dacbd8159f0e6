/*
 * While this panel is active, home, bar and, when check is set, checkList stay hidden; turning it
 * off restores them.
 */
using UnityEngine;

public class HideHomeBar : MonoBehaviour {
	public GameObject home;

	public GameObject bar;

	public GameObject close;

	public GameObject tic;

	public GameObject checkList;

	public bool isClose;

	public bool isScrool;

	public bool check;

	void Start () {
	
	}

	void Update () {
		// Blocked while a WinIt dialog or minigame is up; isScrool also shows tic.
		if(isClose && Utility.isClicked_2D(close.GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn){

			if(isScrool)
				tic.SetActive(true);

			gameObject.SetActive(false);
		}
	}

	void OnEnable () {
		home.SetActive (false);

		bar.SetActive (false);

		if(check)
			checkList.SetActive (false);
	}

	void OnDisable () {
		home.SetActive (true);

		bar.SetActive (true);

		if(check)
			checkList.SetActive (true);
	}
}
