/*
 * OnEnable publishes levelNo, thisSceneNo and toolSp via MudController statics, read by
 * MiniController and OpenGift; a tap additively loads the minigame scene, saves ourCamera for the
 * minigame to hide and restore, and sets isMiniGameOn.
 */
using UnityEngine;

public class LoadMiniGame : MonoBehaviour {
	
	public int levelNo;

	public Sprite toolSp;

	public int miniGameSceneNo;

	public int thisSceneNo;

	public Color switchColor;

	public GameObject ourCamera;
	
	void OnEnable () {

		MudController.levelNo = levelNo;

		MudController.thisSceneNo = thisSceneNo;

		MudController.toolSp = toolSp;

	}
	
	void Update () {

		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {

			Application.LoadLevelAdditive(miniGameSceneNo);

			MudController.ourCamera = ourCamera;

			GetComponent<Animator>().SetTrigger("off");

			MudController.isMiniGameOn = true;

			Utility.SoundPollInitCall();
		}
	}

	/// <summary>
	/// isWinItOn stays true between these callbacks, blocking other taps.
	/// </summary>
	void atAnimStart(){

		MiniController.isWinItOn = true;
	}

	void atAnimEnd(){

		MiniController.isWinItOn = false;

		gameObject.SetActive(false);
	}
}
