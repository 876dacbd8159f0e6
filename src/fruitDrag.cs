using UnityEngine;

/// <summary>
/// A fruit dragged to the jug. It counts only if fruitHint shows it (item1 to item3): its flag is
/// set, it shows in the jug as jugAnim's f1 to f3, and the dragged one hides. Any other goes back.
/// </summary>
public class fruitDrag : MonoBehaviour {

	public static bool f1done, f2done, f3done;
	public GameObject jug;
	public fruitHint hint;
	public jugAnim jugFruits;
	bool detected;
	Vector3 initialPosition;
	Vector2 offset;

	void Start () {
		initialPosition = transform.position;
	}

	void Update () {
		if (Utility.isTouched () && !MiniController.isWinItOn && !MudController.isMiniGameOn) {
			if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !detected) {
				offset = new Vector2 (transform.position.x - Utility.getPositionVector2 ().x, transform.position.y - Utility.getPositionVector2 ().y);
				detected = true;
			}
			if (detected) {
				transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x, Utility.getPositionVector2 ().y + offset.y, transform.position.z);
				if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
					detected = false;
					if (!GetComponent<Collider2D> ().bounds.Intersects (jug.GetComponent<Collider2D> ().bounds) || !PutInJug ()) {
						transform.position = initialPosition;
					}
				}
			}
		}
	}

	bool PutInJug () {
		Sprite fruit = GetComponent<SpriteRenderer> ().sprite;
		if (fruit == hint.item1.GetComponent<SpriteRenderer> ().sprite) {
			f1done = true;
			ShowInJug (jugFruits.f1, fruit);
		} else if (fruit == hint.item2.GetComponent<SpriteRenderer> ().sprite) {
			f2done = true;
			ShowInJug (jugFruits.f2, fruit);
		} else if (fruit == hint.item3.GetComponent<SpriteRenderer> ().sprite) {
			f3done = true;
			ShowInJug (jugFruits.f3, fruit);
		} else {
			return false;
		}
		gameObject.SetActive (false);
		return true;
	}

	void ShowInJug (GameObject inJug, Sprite fruit) {
		inJug.GetComponent<SpriteRenderer> ().sprite = fruit;
		inJug.SetActive (true);
	}
}
