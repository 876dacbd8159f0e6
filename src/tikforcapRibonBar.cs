/*
 * Turns this collider into a bar button that swaps which bar is shown. For mini levels it first
 * checks MiniController.getLevelStatus(levlNo): status 1 hides winIt and allows the swap, while
 * any other status shows winIt, and a click opens winItDialog instead.
 */
using UnityEngine;

public class tikforcapRibonBar : MonoBehaviour
{
	public GameObject myParent;
	public GameObject tic;
	public GameObject mainBar;
	public GameObject mamaChrac;
	public bool isClipBar;
	public bool isBurgerOrjuice;
	public bool mini;
	public GameObject winItDialog;
	public GameObject winIt;
	public int  levlNo;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (mini)
		{
			if(MiniController.getLevelStatus(levlNo) == 1)
			{
				winIt.SetActive(false);
				if (Utility.isClicked_2D (GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn) {
					// isClipBar closes myParent back to mainBar and shows tic if capClick.myClick
					// is set; otherwise myParent opens over mainBar. isBurgerOrjuice runs last and
					// also hides mamaChrac, so when isClipBar is also set, myParent ends active.
					if (isClipBar) {
						myParent.SetActive (false);
						mainBar.SetActive (true);
						if (capClick.myClick) {
							tic.SetActive (true);
						}
					} 
					if (!isClipBar) {
						myParent.SetActive (true);
						mainBar.SetActive (false);
					}
					if (isBurgerOrjuice) {
						myParent.SetActive (true);
						mamaChrac.SetActive (false);
						mainBar.SetActive (false);
					}
				}
			}
			else
			{
				winIt.SetActive(true);
				// This click opens the dialog without checking isWinItOn or isMiniGameOn.
				if (Utility.isClicked_2D (gameObject.GetComponent<Collider2D>())) 
				{
					winItDialog.SetActive(true);
				}
			}
		}
		if (!mini) 
		{
			// Non-mini bars swap on every click, following the same rules as above.
			if (Utility.isClicked_2D (GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn) {
				if (isClipBar) {
					myParent.SetActive (false);
					mainBar.SetActive (true);
					if (capClick.myClick) {
						tic.SetActive (true);
					}
				} 
				if (!isClipBar) {
					myParent.SetActive (true);
					mainBar.SetActive (false);
				}
				if (isBurgerOrjuice) {
					myParent.SetActive (true);
					mamaChrac.SetActive (false);
					mainBar.SetActive (false);
				}
			}
		}
	}
}
