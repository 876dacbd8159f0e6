/*
 * Lets the player drag a milk carton onto milkpack, where it hides itself and starts the pour
 * animation on milkForAnim. Releasing after an overlap deactivates the carton, while any other
 * release returns it to its start. Instances with ismilkAnimObj set skip dragging. EndMilkAnim
 * resets the three fruit flags and shows milkpack and the jug arrow; lidMovIn moves the lid in.
 */
using UnityEngine;

public class milkDrag : MonoBehaviour {

	bool detected=false;
	Vector3 initialPosition;
	Vector2 offset;
	public GameObject milkForAnim;
	public GameObject milkpack;
	public GameObject jugBtn;
	public GameObject jugArrow;
	public GameObject lid;
	public bool ismilkAnimObj;
	Animator milkAnim;
	bool insideCol;
	// Use this for initialization
	void Start () {
		initialPosition = transform.position;
		milkAnim = milkForAnim.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!ismilkAnimObj) {
			if (Utility.isTouched ()) {
				if (!MiniController.isWinItOn && !MudController.isMiniGameOn) {
					if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
						if (!detected) {
							offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x, this.gameObject.transform.position.y - Utility.getPositionVector2().y);
							detected = true;
						}
					}

					if (detected) {
						this.gameObject.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x, Utility.getPositionVector2 ().y + offset.y, transform.position.z);
						if (GetComponent<Collider2D>().bounds.Intersects (milkpack.GetComponent<Collider2D>().bounds)) {
							GetComponent<SpriteRenderer>().enabled = false;
							milkAnim.SetBool("milkin",true);
							// insideCol is never cleared in this class, so once it is set, every
							// later release of this object deactivates it.
							insideCol = true;
						}
					}
					if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
						if (detected) {
							if (!insideCol) {
								GetComponent<SpriteRenderer> ().enabled = true;
							}
							if (insideCol) {
								this.gameObject.SetActive (false);
							}
							detected = false;
							transform.position = initialPosition;

						}
					}
				}
			}
		}
	}
	void EndMilkAnim()
	{
		fruitDrag.f1done = false;
		fruitDrag.f2done = false;
		fruitDrag.f3done = false;
		milkpack.SetActive (true);
		jugArrow.SetActive (true);
		milkAnim.SetBool ("milkin", false);
	}
	void lidMovIn()
	{
		lid.GetComponent<Animator> ().SetBool ("lidin", true);
	}
}
