/*
 * Watches three tappable items, water, milk and nipple; a tap on one sets the "water" bool on that
 * item's own Animator and hides the point hint. The three checks run independently every frame and
 * are skipped while the win dialog or a mud mini game is on.
 */
using UnityEngine;

public class FeedMiniGame : MonoBehaviour {

	public Animator water;
	public Animator milk;
	public Animator nipple;
	public GameObject point;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(water.gameObject.GetComponent<Collider2D>())  && !MiniController.isWinItOn && !MudController.isMiniGameOn )
		{
			water.SetBool("water",true);
			point.SetActive(false);
		}
		if(Utility.isClicked_2D(milk.gameObject.GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn )
		{
			milk.SetBool("water",true);
			point.SetActive(false);
		}
		if(Utility.isClicked_2D(nipple.gameObject.GetComponent<Collider2D>()) && !MiniController.isWinItOn && !MudController.isMiniGameOn )
		{
			nipple.SetBool("water",true);
			point.SetActive(false);
		}
	}
}
