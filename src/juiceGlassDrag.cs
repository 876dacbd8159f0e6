using UnityEngine;

/// <summary>
/// The filled glass, enabled by jugAnim.JugBack. Dropped on the mouth it hides and the drinking
/// animation shows (its AnimCal.Juice event ends it); dropped elsewhere it goes back.
/// </summary>
public class juiceGlassDrag : MonoBehaviour {

	public GameObject mouth;
	public GameObject drinking;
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
					if (GetComponent<Collider2D> ().bounds.Intersects (mouth.GetComponent<Collider2D> ().bounds)) {
						gameObject.SetActive (false);
						drinking.SetActive (true);
					} else {
						transform.position = initialPosition;
					}
				}
			}
		}
	}
}
