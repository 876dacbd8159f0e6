/*
 * Shows tic and hides itself once madi 0 to 4 are all inactive in the hierarchy.
 */
using UnityEngine;

public class MadicenCheck : MonoBehaviour {
	public GameObject[] madi;
	public GameObject tic;
	void Start () {
	
	}

	void Update () {
		if(!madi[0].activeInHierarchy&&
		   !madi[1].activeInHierarchy&&
		   !madi[2].activeInHierarchy&&
		   !madi[3].activeInHierarchy&&
		   !madi[4].activeInHierarchy){
			tic.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
