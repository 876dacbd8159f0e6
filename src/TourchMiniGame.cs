/*
 * Makes this object draggable, and it disappears when it overlaps colid, cL, cR or cD. When
 * released, it eases back toward the position saved in Awake. With stone set, its collider turns
 * on only after all three ston objects are inactive. Update runs the snap-back and overlap checks,
 * then dragStrat reads the touch and sets detaced.
 */
using UnityEngine;

public class TourchMiniGame : MonoBehaviour {

	public GameObject colid ,cL,cR,cD,hand;
	Vector2 offset;
	Vector3 initialPosition,bagFinal,bagIni;
	bool detaced;
	public GameObject[] ston;
	public bool stone;
	float time,time1;
	public bool hand1;

	void Awake(){
		initialPosition=gameObject.transform.position;
	}
	
	
	void Start () {
	
	}
	
	
	void Update () {
		if(stone){
			if(!ston[0].activeInHierarchy&&!ston[1].activeInHierarchy&&!ston[2].activeInHierarchy){
				gameObject.GetComponent<Collider2D>().enabled=true;
			}
		}
		if(detaced){
			// hand1 makes this reset run once, on the first frame of the first drag: it stops the
			// hand's torch animation, moves the hand and hides it.
			if(hand1){
				hand.GetComponent<Animator>().SetBool("torch",false);
				hand.transform.position=new Vector3(-0.21f,0,0);
				hand.SetActive(false);
				hand1=false;
			}
			gameObject.GetComponent<SpriteRenderer>().sortingLayerID=5;
			if(colid.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds)||
			   cR.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds)||
			    cL.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds)||
			    cD.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds)){
				gameObject.SetActive(false);
			}
		}
		if(!detaced){
			gameObject.GetComponent<SpriteRenderer>().sortingLayerID=4;
			// time is the Lerp factor from the current position, so each frame covers a growing
			// share of the remaining distance. After 3 seconds the object stops moving until time
			// resets.
			time+=Time.deltaTime;
			if(time<3){
				gameObject.transform.localPosition=Vector3.Lerp(gameObject.transform.localPosition,initialPosition,time);
			}
			// Vector3 equality is approximate, so time returns to 0 once the object is close
			// enough to its start.
			if(gameObject.transform.localPosition==initialPosition){
				time=0;
			}
		}
		dragStrat(gameObject);		
	}
	void dragStrat(GameObject play){
		if(Utility.isTouched()){	
			if(Utility.getTouched_Phase2D(0)==TouchPhase.Began){
				// A drag starts only on the Began phase, and only if OverlapPoint at the touch
				// returns this collider.
				if(play.GetComponent<Collider2D>()==Physics2D.OverlapPoint(Utility.getPositionVector2())){
					offset=new Vector2(play.transform.position.x-Utility.getPositionVector2().x,play.transform.position.y-Utility.getPositionVector2().y);
					detaced=true;
				}
			}
			if(detaced){
				// The two-argument Vector3 sets z to 0 while dragging.
				play.transform.position=new Vector3(
					Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y);
			}
		}	
		if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended){
			if(detaced){
				detaced=false;
			}	
		}	
	}

	void OnEnable(){
		// Re-enabling clears any drag left over from before.
		detaced=false;
	}
}
