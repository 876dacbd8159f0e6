/*
 * Sets random hair sprites and the whiteBlack entry at AppController.momSelected, then fades this
 * sprite while tawal's collider overlaps it; once invisible it shows partical and tic, hides
 * tawal, ends both "weaping" animations and deactivates itself.
 */
using UnityEngine;

public class DustClear : MonoBehaviour {

	public GameObject tawal;

	public GameObject expression;

	public GameObject expression1;

	public GameObject tic;

	public GameObject partical;

	public Sprite[] sp;

	public Sprite[] sp1;

	public GameObject[] babyHair;

	public GameObject[] whiteBlack;

	private float decrease = 1.0f;

	private int rand;

	void Awake(){
		// rand is 0 or 1, as integer Random.Range excludes the max.
		rand = Random.Range (0, 2);

		whiteBlack [AppController.momSelected].SetActive (true);

		babyHair [0].GetComponent<SpriteRenderer> ().sprite = sp [rand];
		babyHair [1].GetComponent<SpriteRenderer> ().sprite = sp1 [rand];
	}

	void Start () {
	
	}

	void Update () {
		if (GetComponent<Collider2D> ().bounds.Intersects (tawal.GetComponent<Collider2D> ().bounds)) {
			// From 1, 0.01 per overlapping frame takes about 100 frames.
			decrease = decrease - 0.01f;

			gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, decrease);
		}
		if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0.0f){
			
			partical.SetActive(true);

			tic.SetActive(true);

			tawal.SetActive(false);

			expression.GetComponent<Animator>().SetBool("weaping", false);

			expression1.GetComponent<Animator>().SetBool("weaping", false);
			
			gameObject.SetActive(false);
		}
	}
}
