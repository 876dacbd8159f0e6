/*
 * Makes a pipe draggable. Pressing its collider shows its sprite and first child, scales it to (x,
 * y), hides bar and makes it follow the touch while keeping the grab offset; releasing restores
 * the scale and shows bar again. Once no touch remains, the pipe eases back to its start position.
 * After the return, if mudOnGround.isMudGroundDone is set, it swaps in the water items and
 * deactivates itself. The static isPipeDraging exposes whether a drag is in progress.
 */
using UnityEngine;

public class PipeScript : MonoBehaviour {

	public GameObject bar;
	public static bool isPipeDraging;
	bool detected;
	Vector2 offset;
	Vector3 initialPosition;
	bool goToInitial = true;
	float animTime;
	Vector3 initialScale;
	public float x = 1;
	public float y = 1;
	SpriteRenderer sprendrer;
	public GameObject wateerCleamer;
	public GameObject barItem;
	public GameObject WaterBarItem;


	void Awake(){
		// Starting above 1 keeps the return animation idle until the first grab sets it to 0.
		animTime = 2;
		initialScale = transform.localScale;
		// Every release slides the pipe back to where it starts.
		initialPosition = transform.position;
		goToInitial = true;
		isPipeDraging = false;
		sprendrer = GetComponent<SpriteRenderer>();
		sprendrer.enabled = false;
		transform.GetChild(0).transform.gameObject.SetActive(false);
	}

	void Update()
	{
		// Grabbing and dragging are blocked while MiniController.isWinItOn or
		// MudController.isMiniGameOn is set.
		if (Utility.isTouched() && !MiniController.isWinItOn && !MudController.isMiniGameOn)
		{
			if(!AppController.isDialogue){
				if(Utility.isClicked_2D(GetComponent<Collider2D>()))
				{
					ShowParticles.ClickCall(transform.position);
					Utility.SoundPollInitCall();
					animTime = 0;
					transform.localScale = new Vector3(x,y,1);
					// World offset from the touch to the pipe's centre, so the pipe does not jump
					// to the finger.
					offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y-Utility.getPositionVector2().y);
					detected = true;
					sprendrer.enabled = true;
					isPipeDraging = true;
					transform.GetChild(0).transform.gameObject.SetActive(true);
					bar.SetActive(false);
					if(AppController.isSound){
						GetComponent<AudioSource>().Play();
					}
				}
			}
			if(detected)
			{
				transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
				// Release ends the drag; the return slide runs on later frames when no touch is
				// present.
				if(Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
				{
					transform.GetChild(0).transform.gameObject.SetActive(false);
					detected = false;
					transform.localScale = initialScale;
					isPipeDraging = false;
					bar.SetActive(true);
					if(AppController.isSound){
						GetComponent<AudioSource>().Stop();
					}
				}
			}
		}



		if (!Utility.isTouched () && animTime <1 && goToInitial)
		{
			// t grows by 0.05 each untouched frame and the pipe lerps from its current position,
			// so it eases in; Mathf.Lerp clamps t, so the final step lands exactly on
			// initialPosition.
			animTime += 0.05f;

			if(animTime > 1)
			{
				detected = false;
				sprendrer.enabled = false;
				if(mudOnGround.isMudGroundDone)
				{
					WaterBarItem.SetActive(true);
					wateerCleamer.SetActive(true);
					barItem.SetActive(false);
					gameObject.SetActive(false);
				}
			}
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,initialPosition.x,animTime),Mathf.Lerp(transform.position.y,initialPosition.y,animTime), transform.position.z);
		}
	}
	
}
