/*
 * Moves each background tile above the stack once the main camera climbs past it, and flags
 * GeneratingStone.isBackChange so more bubbles spawn.
 */
using UnityEngine;

public class BackgroundRepeater : MonoBehaviour {


	private Transform cameraTransform;
	private float spriteWidth;
	private float spriteHeight;

	public int backGroundNo;

	private float x;

	private float y;

	void Awake(){

	}
	void Start () {

		cameraTransform = Camera.main.transform;

		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		
		spriteWidth = spriteRenderer.sprite.bounds.size.x;
		spriteHeight = spriteRenderer.sprite.bounds.size.y;

		if (backGroundNo != 0) {			
			
			// Tile 2 with sprite height 10 starts at local y 20.
			transform.localPosition = new Vector3 (transform.localPosition.x, backGroundNo * spriteHeight, 0f);		
			
		}
	}

	void Update () {

		if (transform.position.y + spriteHeight < cameraTransform.position.y) {
			Vector3 tmpPos = transform.position;
			// Three heights assumes three tiles: one at y 0 with height 10 jumps to 30 once the
			// camera passes 10.
			tmpPos.y += 3 * spriteHeight;
			transform.position = tmpPos;

			GeneratingStone.isBackChange = true;
		}
	}
}
