using UnityEngine;

/// <summary>
/// The main menu's back key: opens the quit dialog while no dialog is up. QuitDialogCancel closes it.
/// </summary>
public class EscapeScript : MonoBehaviour {

	public static bool isRatus;
	public GameObject quitDialog;

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && !isRatus && !AppController.isDialogue){
			isRatus = true;
			quitDialog.SetActive(true);
		}
	}
}
