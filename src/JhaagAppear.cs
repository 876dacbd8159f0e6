/*
 * Fades a sprite by overlaps. With jhag, soap raises its alpha and an active shawer lowers it,
 * showing bubble after more than a second; otherwise shawer overlap fades it out and hides it.
 */
using UnityEngine;

public class JhaagAppear : MonoBehaviour {

	public GameObject soap;

	public GameObject shawer;

	public GameObject bubble;

	public GameObject myPoint;

	private float decrease;

	private float timer;

	public bool jhag;

	public bool dogMud;

	void Start () {
	
	}
	
	void Update () {

		if(jhag){
			if (GetComponent<Collider2D> ().bounds.Intersects (soap.GetComponent<Collider2D> ().bounds)) {
				// Soap raises lather alpha 0.05 per overlapping frame, up to 1.
				decrease = Mathf.Clamp(decrease + 0.05f, 0f, 1f);
				
				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, decrease);
			}

			if(shawer.activeInHierarchy){


				timer += Time.deltaTime;

				// timer is never reset, so shawer time adds up across separate showers.
				if(timer > 1.0f){

					bubble.SetActive(true);

				}



				// If soap overlaps in the same frame, the net change is +0.03.
				decrease = Mathf.Clamp(decrease - 0.02f, 0f, 1f);

				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, decrease);
			}
		}

		if(!jhag){
			if (GetComponent<Collider2D> ().bounds.Intersects (shawer.GetComponent<Collider2D> ().bounds)) {
				decrease = decrease - 0.02f;

				gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, decrease);

				if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0.0f){

					// dogMud also hides myPoint.
					if(dogMud)
						myPoint.SetActive(false);

					gameObject.SetActive(false);
				}
			}
		}
	}
}
