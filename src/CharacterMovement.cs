/*
 * Moves the player to nextPosition when another script sets isMoveCall; on landing it lights a
 * score bar, sets MiniController's win or fail flags and shows mud or blast for a hazard marked in
 * stoneCall.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {

	private Vector3 initialPosition;

	public Vector3 nextPosition;

	public bool isMoveCall;

	private float value;

	public float speed = 0.1f;

	public bool[] stoneCall = new bool[3];

	public GameObject[] bar;

	public GameObject blast;

	public GameObject mud;
	
	void Start () {

		initialPosition = transform.position;

		for (int i = 0; i < bar.Length; i++) {
			bar[i].SetActive(false);
		}

		for (int i = 0; i < stoneCall.Length; i++) {
			stoneCall[i] = false;
		}

	}
	
	void Update () {

		if (isMoveCall) {

			if (value < 1.0f) {
				
				transform.position = Vector3.Lerp (initialPosition, nextPosition, value);
			}			
			
			// Progress grows per frame, not per second: speed 0.1 reaches 1 after about 10 frames.
			value += speed;
			
			
			
			if (value >= 1.0f) {
				
				transform.position = nextPosition;
				
				initialPosition = nextPosition;

				// bar needs at least 10 entries, since scoreValue indexes it.
				if(MiniController.scoreValue < 10){
					bar[MiniController.scoreValue].SetActive(true);
					MiniController.scoreValue ++;
				}

				value = 0.0f;
				
				isMoveCall = false;

				if(MiniController.isLastJump && !MiniController.isLevelFaild)

					MiniController.isLevelComplete = true;



				// Set by FakeStone: entries 0 and 1 show mud, and 2 also shows the blast.
				if(stoneCall[0] || stoneCall[1]){
					
					mud.SetActive(true);

					MiniController.isLevelFaild = true;
				}
				
				else if(stoneCall[2]){
					
					blast.SetActive(true);
					mud.SetActive(true);

					MiniController.isLevelFaild = true;
				}
			}
		}

	}
}
