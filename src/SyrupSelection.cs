/*
 * When check is set, Awake shows the hand with its madicen animation and gives the first three
 * children random sprites. It also enables the colliders of the matching activeScript entries.
 * Update waits until all eight colliders are off, then fires run on an two seconds later.
 */
using UnityEngine;

public class SyrupSelection : MonoBehaviour {
	
	public bool check;
	public GameObject hand;
	public Sprite[] sp;
	public GameObject[] activeScript;
	float timer;
	bool test=true;
	public Animator an;
	

	void Awake(){
		if(check){
			hand.SetActive(true);
			hand.GetComponent<Animator>().SetBool("madicen",true);
			// Integer Random.Range excludes its upper bound. Child 0 therefore takes sp 0 to 2,
			// child 1 takes sp 3 to 5, and child 2 takes sp 6 or 7, so sp needs eight sprites.
			transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>()
			.sprite=sp[Random.Range(0,3)];
			transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>()
			.sprite=sp[Random.Range(3,6)];
			transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>()
			.sprite=sp[Random.Range(6,8)];
			
			// Each loop scans the same index range as its sprite group and enables only entries
			// named exactly like the chosen sprite.
			for(int i=0;i<3;i++){
				if(activeScript[i].name==transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite.name){
					activeScript[i].GetComponent<Collider2D>().enabled=true;
				}
			}
			for(int i=3;i<6;i++){
				if(activeScript[i].name==transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite.name){
					activeScript[i].GetComponent<Collider2D>().enabled=true;
				}
			}
			for(int i=6;i<8;i++){
				if(activeScript[i].name==transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite.name){
					activeScript[i].GetComponent<Collider2D>().enabled=true;
				}
			}
			
		}
		
	}
	void Start () {		
	}
	
	
	void Update () {
		if(check){
			// The timer runs only while all eight colliders are off, and it pauses if one turns
			// back on.
			if(	!activeScript[0].GetComponent<Collider2D>().enabled&&
			   !activeScript[1].GetComponent<Collider2D>().enabled&&
			   !activeScript[2].GetComponent<Collider2D>().enabled&&
			   !activeScript[3].GetComponent<Collider2D>().enabled&&
			   !activeScript[4].GetComponent<Collider2D>().enabled&&
			   !activeScript[5].GetComponent<Collider2D>().enabled&&
			   !activeScript[6].GetComponent<Collider2D>().enabled&&
			   !activeScript[7].GetComponent<Collider2D>().enabled&&
			   test){
				timer+=Time.deltaTime;
				if(timer>2){
					// Clearing test stops the timer, so run is triggered just once.
					test=false;
					an.SetTrigger("run");
				}
			}
			
		}
	}
}
