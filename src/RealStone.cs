/*
 * Stepping stone: the first tap while the level runs and the player is idle plays its sound and
 * sends the player 0.5 above it, without marking stoneCall.
 */
using UnityEngine;

public class RealStone : MonoBehaviour {

	private CharacterMovement character;

	private bool isStoneUsed;

	private Vector3 endBasePos;
	
	void Start () {

		GameObject characterRoot = GameObject.FindGameObjectWithTag ("Player");

		character = characterRoot.GetComponent<CharacterMovement> ();

		endBasePos = transform.position;
		
		// Computed once in Start, so the target ignores later moves of the stone.
		endBasePos = new Vector3(endBasePos.x, endBasePos.y + 0.5f, 0.0f);

	}
	
	void Update () {

		if (!MiniController.isLevelFaild && !MiniController.isLevelComplete && Utility.isClicked_2D (GetComponent<Collider2D> ()) && !character.isMoveCall && !isStoneUsed) {

			if(AppController.isSound)
				GetComponent<AudioSource>().Play ();

			character.nextPosition = endBasePos;
			
			character.isMoveCall = true;

			isStoneUsed = true;
		}
	}
}
