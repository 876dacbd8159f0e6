/*
 * Washes a mud patch away with a dragged pipe. While PipeScript.isPipeDraging holds and the pipe's
 * bounds overlap this patch, each half second of contact lowers the patch's alpha and raises the
 * water sprite's alpha by 1/wipes. At zero alpha the patch deactivates and increments a static
 * counter shared by all patches. Once the counter reaches totalItem, the script sets
 * isMudGroundDone, celebrates and shows water particles for one second.
 */
using UnityEngine;
public class mudOnGround : MonoBehaviour {
	public static bool isMudGroundDone;
	public GameObject pipe,Hint;
	public GameObject waterParticles;
	static int countItemDone;
	public int totalItem;
	bool isDone;
	public GameObject water;
	float decrement,timeCount;
	public float wipes = 3;
	// Use this for initialization
	void Start () {
		isMudGroundDone = false;
		countItemDone = 0;
		// This is a float division: with wipes = 3 the decrement is 1/3, so an opaque patch is
		// gone after three ticks, about 1.5 seconds of overlap.
		decrement = 1/wipes;
	}
	// Update is called once per frame
	void Update () {	
		if(PipeScript.isPipeDraging&&!isDone){
			Hint.SetActive(true);
			if(pipe.GetComponent<Collider2D>().bounds.Intersects(GetComponent<Collider2D>().bounds)){
				timeCount +=Time.deltaTime;
				if(timeCount > .5f){
					timeCount = 0;
					// Building a new Color(1,1,1,…) also resets the tint to white on every tick.
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,GetComponent<SpriteRenderer>().color.a-decrement);
					water.GetComponent<SpriteRenderer>().color = new Color(1,1,1,water.GetComponent<SpriteRenderer>().color.a+decrement);
					if(GetComponent<SpriteRenderer>().color.a <=0){
						ShowParticles.ClickCall(transform.position);
						isDone = true;
						countItemDone ++;
						gameObject.SetActive(false);
						if(countItemDone>=totalItem){
							Debug.Log("AllDone");
							isMudGroundDone = true;
							waterParticles.SetActive(true);
							ShowParticles.Celebration();
							Invoke("DeativeWAter",1);				
						}
					}
				}
			}
		}
		else{
				Hint.SetActive(false);
		}
	}
	void DeativeWAter(){
		waterParticles.SetActive(false);
	}
}
