/*
 * Lets the player drag a cloth sprite. A press on its collider records the grab offset, resizes
 * the cloth to (x, y) and raises isClothDraging, and the cloth then follows the pointer until the
 * touch ends or is canceled. After release it eases back to the position saved in Awake.
 */
using UnityEngine;

public class clothDraging : MonoBehaviour {
	/// <summary>
	/// Static, so all instances share it. mudScript reads it to fade mud only while the cloth is
	/// held.
	/// </summary>
	public static bool isClothDraging;
	bool goToInitial = true;
	public float x=1,y=1;
	bool detected;
	Vector2 offset;
	Vector3 initialPosition;
	float animTime;
	Vector3 initialScale;
	// Use this for initialization
	void Awake () {
		// Starting above 1 keeps the return easing idle until the first grab.
		animTime = 2;
		initialScale = transform.localScale;
		initialPosition = transform.position;
		goToInitial = true;
		isClothDraging = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isTouched()&&!MiniController.isWinItOn&&!MudController.isMiniGameOn){
			if(!AppController.isDialogue&&Utility.isClicked_2D(GetComponent<Collider2D>())){
				ShowParticles.ClickCall(transform.position);
				
				Utility.SoundPollInitCall();
				// Resets the easing so the cloth returns after this drag.
				animTime = 0;
				transform.localScale = new Vector3(x,y,1);
				// The offset keeps the grabbed point under the finger, so the cloth does not jump
				// to centre on it.
				offset = new Vector2(transform.position.x - Utility.getPositionVector2().x,transform.position.y - Utility.getPositionVector2().y);
				detected = true;
				isClothDraging = true;
				if(AppController.isSound){
					gameObject.GetComponent<AudioSource>().Play();
				}
			}
			if(detected){
				transform.position = new Vector3(Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y,transform.position.z);
				if(Utility.getTouched_Phase2D(0) == TouchPhase.Ended || Utility.getTouched_Phase2D(0) == TouchPhase.Canceled){
					detected = false;
					transform.localScale = initialScale;
					isClothDraging = false;
					if(AppController.isSound){
						gameObject.GetComponent<AudioSource>().Stop();
					}
				}
			}
		}
		// Each untouched frame adds 0.05 to animTime and lerps from the current position by it.
		// The cloth reaches its start point after about 20 frames.
		if(!Utility.isTouched()&&animTime<1 &&goToInitial){
			animTime += 0.05f;
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,initialPosition.x,animTime),Mathf.Lerp(transform.position.y,initialPosition.y,animTime),transform.position.z);
		}
	}
}
