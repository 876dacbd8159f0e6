/*
 * Makes a broom draggable. Pressing its collider shows its sprite and first child, scales it to
 * (x, y), hides bar and moves it with the touch at the grab offset; releasing restores the scale
 * and shows bar. With no touch, it then lerps back to where Awake found it, and once the return
 * finishes it hides the sprite and the child. The static isBroomDraging exposes whether a drag is
 * in progress.
 */
using UnityEngine;

public class WaterBroom : MonoBehaviour {

	public static bool isBroomDraging;
	bool detected;
	Vector2 offset;
	Vector3 initialPosition;
	bool goToInitial = true;
	float animTime;
	Vector3 initialScale;
	public GameObject bar;
	public float x = 1;
	public float y = 1;
	SpriteRenderer sprendrer;
	void Awake(){
		// Starting above 1 means no return animation runs before the first grab.
		animTime = 2;
		initialScale = transform.localScale;
		initialPosition = transform.position;
		goToInitial = true;
		isBroomDraging = false;
		sprendrer = GetComponent<SpriteRenderer>();
		sprendrer.enabled = false;
		transform.GetChild(0).transform.gameObject.SetActive(false);
	}

	void Update()
	{
		if (Utility.isTouched() && !MiniController.isWinItOn && !MudController.isMiniGameOn)
		{
			if(!AppController.isDialogue){
				if(Utility.isClicked_2D(GetComponent<Collider2D>()))
				{
					ShowParticles.ClickCall(transform.position);
					Utility.SoundPollInitCall();
					animTime = 0;
					transform.localScale = new Vector3(x,y,1);
					// Keeps the grab point under the finger instead of snapping the broom's centre
					// to it.
					offset = new Vector2(transform.position.x - Utility.getPositionVector2().x, transform.position.y-Utility.getPositionVector2().y);
					detected = true;
					isBroomDraging = true;
					sprendrer.enabled = true;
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
				if(Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled)
				{
					// The child stays visible through the return and is hidden only when the
					// return completes.
					detected = false;
					transform.localScale = initialScale;
					isBroomDraging = false;
					bar.SetActive(true);
					if(AppController.isSound){
						GetComponent<AudioSource>().Stop();
					}
				}
			}
		}
		if (!Utility.isTouched () && animTime <1 && goToInitial)
		{
			// t rises by 0.05 per untouched frame from the current position; once t passes 1, the
			// clamped Lerp reaches initialPosition exactly.
			animTime += 0.05f;
			if(animTime > 1)
			{
				detected = false;
				sprendrer.enabled = false;
				transform.GetChild(0).transform.gameObject.SetActive(false);
			}
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,initialPosition.x,animTime),Mathf.Lerp(transform.position.y,initialPosition.y,animTime), transform.position.z);
		}
	}
}
