/*
 * Final landing tap: when the player is idle, it sends the player to a spot offset from this
 * object, freezes camera following, sets isLastJump and saves the level as unlocked.
 */
using UnityEngine;

public class LastJump : MonoBehaviour {

	public CharacterMovement character;

	public SmoothFollow2D ourCamera;

	private Vector3 endBasePos;

	// Use this for initialization
	void Start () {

		Debug.Log (MiniController.levelNo);
	}
	
	// Update is called once per frame
	void Update () {

		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !character.isMoveCall) {
		
			endBasePos = transform.localPosition;
			
			endBasePos = new Vector3(endBasePos.x + 0.2f, endBasePos.y - 0.7f, 0.0f);

			ourCamera.isCameraFollowX = false;

			ourCamera.isCameraFollowY = false;
			
			character.nextPosition = endBasePos;

			character.isMoveCall = true;

			MiniController.isLastJump = true;

			// Saved on the tap, before CharacterMovement lands and sets isLevelComplete.
			MiniController.setLevelStatus(MiniController.levelNo);
	
		}

	}
}
