using UnityEngine;

/// <summary>
/// Touch helpers over touch 0 and Camera.main, and the shared click sound.
/// </summary>
public class Utility {

	public static bool isTouched(){
		return Input.touchCount > 0;
	}

	/// <summary>
	/// With no such touch this gives Stationary, which none of the callers acts on.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int index){
		if(Input.touchCount > index)
			return Input.GetTouch(index).phase;
		return TouchPhase.Stationary;
	}

	public static Vector2 getPositionVector2(){
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	public static bool isClicked_2D(Collider2D collider){
		return isTouchedOn(collider, TouchPhase.Began);
	}

	public static bool isClickedUp_2D(Collider2D collider){
		return isTouchedOn(collider, TouchPhase.Ended);
	}

	static bool isTouchedOn(Collider2D collider, TouchPhase phase){
		if(collider == null || getTouched_Phase2D(0) != phase)
			return false;
		return Physics2D.OverlapPoint(getPositionVector2()) == collider;
	}

	/// <summary>
	/// Plays the click sound of the scene's "SoundPoll" object while sound is on.
	/// </summary>
	public static void SoundPollInitCall(){
		GameObject soundPoll = GameObject.Find("SoundPoll");
		if(AppController.isSound && soundPoll)
			soundPoll.GetComponent<AudioSource>().Play();
	}
}
