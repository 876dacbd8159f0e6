/*
 * Drag tool that fades otherCollider out while the two colliders overlap, and completes once that
 * object has fully faded. A touch on this object starts the drag. On release, the tool either
 * finishes, with the celebration, the tick and hiding itself, or snaps back to its start.
 */
using UnityEngine;

public class hairDrag : MonoBehaviour {

	public bool detected;
	private Vector3 initialPosition;
	
	private Vector2 offset;	
	public GameObject tick;
	
	public GameObject otherCollider;
	private SpriteRenderer otherRender;
	private Color otherColor;
	
	// Use this for initialization
	void Awake () {
	}
	
	void Start()
	{
		otherRender = otherCollider.GetComponent<SpriteRenderer>();
		// A copy of the starting colour. Its alpha is lowered and written back each time, so the
		// fade keeps its progress between drags.
		otherColor = new Color(otherRender.color.r,otherRender.color.g,otherRender.color.b,otherRender.color.a);
		
		initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {	
		
		if(Utility.isTouched() && !MiniController.isWinItOn  &&  !MudController.isMiniGameOn)
		{
			
			// Grabbing is refused while AppController.isReadyToPaint is set.
			if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !detected &&  !AppController.isReadyToPaint)
			{
				Utility.SoundPollInitCall();
				offset = new Vector2(	gameObject.transform.position.x - Utility.getPositionVector2 ().x,gameObject.transform.position.y - Utility.getPositionVector2 ().y);
			detected = true;
			}
		
			if(detected)
			{
				if(AppController.isSound && !GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
				gameObject.transform.position=new Vector3 (Utility.getPositionVector2 ().x + offset.x,Utility.getPositionVector2 ().y + offset.y ,transform.position.z);
			
				if(otherCollider.transform.GetComponent<Collider2D>().bounds.Intersects(GetComponent<Collider2D>().bounds))
				{
					// Each overlapping frame takes 0.01 off the alpha, so a fully opaque target
					// needs roughly 100 frames of overlap to clear.
					if(otherColor.a >0)
					{
						otherColor.a -= 0.01f;
					}
					
					otherRender.color = otherColor;
					
				}
			
				//swipping
				if(Utility.getTouched_Phase2D (0) == TouchPhase.Ended && detected){
					
					// A release before the alpha reaches 0 returns the tool to initialPosition.
					if(otherColor.a <= 0)
					{
						
						ShowParticles.Celebration();
						tick.SetActive(true);
						gameObject.SetActive(false);
					}
					else
					{
						transform.position = initialPosition;
					}
				
					
					detected = false;
					
				}
			}
		
	
		}
	}
}
