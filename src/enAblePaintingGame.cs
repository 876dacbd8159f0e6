/*
 * Clicking this collider hides home and shows seletPainting.
 */
using UnityEngine;

public class enAblePaintingGame : MonoBehaviour {

	
	public GameObject seletPainting,home;

	void Start () {
	
	}
	
	void Update () {
		if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>())){
			home.SetActive(false);
			seletPainting.SetActive(true);
		}
	}
}
