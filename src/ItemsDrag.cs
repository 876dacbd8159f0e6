/*
 * Lets one sprite be dragged by touch and eases it back to its starting position once it is
 * released. Update first handles the glide back and then calls dragStrat. dragStrat grabs the
 * object when a touch begins over its collider and moves it with the touch, keeping the offset
 * from the grab point.
 */
using UnityEngine;

public class ItemsDrag : MonoBehaviour {

	private Vector2 offset;	
	private Vector3 initialPosition;
	
	private bool detaced;
	private int count;
	private float time =0;

	// Use this for initialization
	void Awake()
	{
		initialPosition = gameObject.transform.position;
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(detaced)
		{
			// Order 6 draws the dragged item above the resting items, which use order 5.
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 6;
		}
		if(!detaced)
		{
			// time is used directly as the Lerp factor, so once it reaches 1 the object lands
			// exactly on initialPosition. For example, at time 0.5 it covers half the remaining
			// gap in that frame.
			time += Time.deltaTime;
			if(time < 3)
			{
				gameObject.transform.position = Vector3.Lerp(gameObject.transform.position,initialPosition,time);
			}
			
			// Unity's Vector3 == allows a tiny tolerance. On arrival, the sprite drops back to
			// order 5 and time restarts for the next release.
			if(gameObject.transform.position == initialPosition)
			{
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
				time = 0;
			}
		}
		
		dragStrat(gameObject);
		
	}
	//GUI drag and drop method
	void dragStrat(GameObject play)
	{
		if(Utility.isTouched () && !MiniController.isWinItOn  &&  !MudController.isMiniGameOn){
			
			if(Utility.getTouched_Phase2D (0) == TouchPhase.Began){
				// OverlapPoint returns a single collider at the touch point, so only the object
				// owning that collider starts dragging.
				if(play.GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2 ())){
					offset = new Vector2(play.transform.position.x - Utility.getPositionVector2 ().x, play.transform.position.y - Utility.getPositionVector2 ().y);
					detaced = true;
					}
			}
			if(detaced){
				if(AppController.isSound && !GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
				play.transform.position = new Vector3(Utility.getPositionVector2 ().x + offset.x, Utility.getPositionVector2 ().y + offset.y);
			}
		}
		
	//swipping

		if(Utility.getTouched_Phase2D (0) == TouchPhase.Ended && detaced){
			detaced = false;
		}
	}
	void OnDisable()
	{
		// Restores the start position so the item reappears in place when it is enabled again.
		gameObject.transform.position = initialPosition;
	}
}
