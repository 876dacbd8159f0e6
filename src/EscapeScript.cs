using UnityEngine;

/// <summary>
/// The main menu's back key: opens the quit dialog while no dialog is up. QuitDialogCancel closes it.
/// </summary>
public class EscapeScript : MonoBehaviour {

	public static bool isQuitDialogOpen;
	public GameObject quitDialog;

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && !isQuitDialogOpen && !AppController.isDialogue){
			isQuitDialogOpen = true;
			quitDialog.SetActive(true);
		}
	}
}
