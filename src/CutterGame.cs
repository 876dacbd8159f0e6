/*
 * When this collider overlaps other's enabled collider, it shows AnimCutter, hides point and sets
 * cut on the parent's Animator.
 */
using UnityEngine;

public class CutterGame : MonoBehaviour {
	public GameObject other,AnimCutter,point;

	void Start () {
	
	}

	void Update () {
		if(gameObject.GetComponent<Collider2D>().bounds.Intersects(other.GetComponent<Collider2D>().bounds)&&other.GetComponent<Collider2D>().enabled){
			AnimCutter.SetActive(true);
			point.SetActive(false);
			gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("cut",true);
			// Disabling other's collider stops the check from passing again.
			other.GetComponent<Collider2D>().enabled=false;
			other.SetActive(false);
		}
	}
}
