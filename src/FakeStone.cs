/*
 * Trap stone: tapped while the level runs and the player is idle, it plays its sound, marks
 * stoneNo in the player's stoneCall and sends the player here.
 */
using UnityEngine;

public class FakeStone : MonoBehaviour {

	private CharacterMovement character;

	public int stoneNo;

	void Start () {

		GameObject characterRoot = GameObject.FindGameObjectWithTag ("Player");

		character = characterRoot.GetComponent<CharacterMovement> ();

	}
	
	void Update () {

		if (!MiniController.isLevelFaild && !MiniController.isLevelComplete && Utility.isClicked_2D(GetComponent<Collider2D> ()) && !character.isMoveCall) {

			if(AppController.isSound)
				GetComponent<AudioSource>().Play ();

			character.stoneCall[stoneNo] = true;

			character.nextPosition = transform.position;
			
			character.isMoveCall = true;

			// The position is already copied, so the jump still lands here.
			Destroy(gameObject);
		}
	}
}
