/*
 * Lets the player drag this object onto the mouth collider, which swaps lips for lips1, shows
 * madicen and hides this object.
 */
using UnityEngine;

public class MadicenDrag : MonoBehaviour {

	public GameObject mouth,madicen,lips,lips1;
	bool detected;
	Vector3 initialPosition;
	Vector2 offset;
	
	void Start () {
		initialPosition=transform.localPosition;
	}
	
	
	void Update () {
		// Dragging is blocked while a win dialog or mud mini game is on.
		if(Utility.isTouched()&&!MiniController.isWinItOn && !MudController.isMiniGameOn){
			if(Utility.isClicked_2D(GetComponent<Collider2D>())&&!detected){
				// offset keeps the grabbed point under the finger, so the object doesn't jump to
				// centre on the touch.
				offset=new Vector2(gameObject.transform.position.x-Utility.getPositionVector2().x,gameObject.transform.position.y-Utility.getPositionVector2().y);
				detected=true;
			}
			if(detected){
				gameObject.transform.position=
					new Vector3(Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y,transform.position.z);
				if(gameObject.GetComponent<Collider2D>().bounds.Intersects(mouth.GetComponent<Collider2D>().bounds)){
					lips.SetActive(false);
					lips1.SetActive(true);
					madicen.SetActive(true);
					gameObject.SetActive(false);
				}
			}
		}
		// Releasing before the mouth is reached snaps the object back to the local position saved
		// in Start.
		if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended&&detected){
			detected=false;
			transform.localPosition=initialPosition;
		}
	}
}
