/*
 * Shared static minigame state: OnEnable copies level and scene numbers from MudController, resets
 * score and flags and hides the saved main camera; static helpers keep level and tutorial status
 * in PlayerPrefs.
 */
using UnityEngine;

public class MiniController : MonoBehaviour {

	public static int sceneNo;

	public static int levelNo = 0;

	public static int scoreValue;

	public static bool isLevelFaild;

	public static bool isLevelComplete;

	public static bool isLastJump;

	public static bool isWinItOn;
	
	bool isDialogShow;

	void OnEnable(){

		levelNo = MudController.levelNo;

		sceneNo = MudController.thisSceneNo;

		isLevelFaild = false;

		scoreValue = 0;

		isWinItOn = false;

		isLevelComplete = false;

		isLastJump = false;

		// Unity's bool test is false when the camera is unset or destroyed.
		if(MudController.ourCamera)
			MudController.ourCamera.SetActive (false);

	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	public static void setLevelStatus(int LNo){
		// Key is "DLevel" plus the number, e.g. level 3 writes DLevel3 = 1; Save writes it to disk
		// at once.
		PlayerPrefs.SetInt("DLevel" + LNo, 1);
		PlayerPrefs.Save();
	}
	public static int getLevelStatus(int LNo){//1 is for unlokced and 0 is for locked.By default
		//PlayerPrefsd's integer of a specific key value is 0.
		return PlayerPrefs.GetInt("DLevel" + LNo);
	}

	public static void setTutorialStatus(){
		PlayerPrefs.SetInt("tutorial", 1);
		PlayerPrefs.Save();
	}
	public static int getTutorialStatus(){
		return PlayerPrefs.GetInt("tutorial");
	}


	public void atAnimStart(){
	
	}

	public void atAnimEnd(){
	
	}
}
