/*
 * Fades a mud patch while the cloth is dragged over it. Each half second of overlap drops the
 * patch's alpha by 1/wipes. At zero the patch hides and counts toward totalItem, and reaching
 * totalItem reports step 3 to checkDoneStatus.
 */
using UnityEngine;

public class mudScript : MonoBehaviour {

	public GameObject cloth,Hint;
	/// <summary>
	/// Static, so it counts across all mudScript patches. It is separate from mudOnGround's
	/// counter.
	/// </summary>
	static int countItemDone;
	public int totalItem;
	bool isDone;
	float decrement,timeCount;
	public float wipes =3;
	// Use this for initialization
	void Start () {
		countItemDone = 0;
		decrement = 1/wipes;
	}
	
	// Update is called once per frame
	void Update () {
		if(clothDraging.isClothDraging&&!isDone){
			Hint.SetActive(true);
			// Overlap is tested on the axis-aligned bounds of both colliders.
			if(cloth.GetComponent<Collider2D>().bounds.Intersects(GetComponent<Collider2D>().bounds)){
				timeCount +=Time.deltaTime;
				if(timeCount > .5f){
					timeCount = 0;
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,GetComponent<SpriteRenderer>().color.a-decrement);
					if(GetComponent<SpriteRenderer>().color.a <=0){
						ShowParticles.ClickCall(transform.position);
						isDone = true;
						countItemDone ++;
						gameObject.SetActive(false);
						if(countItemDone>=totalItem){
							Debug.Log("MudCleand");
							ShowParticles.Celebration();
							checkDoneStatus.Done(3);
						}
					}
				}
			}
		}
		else{
			Hint.SetActive(false);
		}
	}
}
