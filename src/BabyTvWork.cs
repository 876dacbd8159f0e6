using UnityEngine;

public class BabyTvWork : MonoBehaviour {
    public GameObject colidOnBelly,babTv;
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // Checked every frame, so babTv is shown only while the two colliders overlap.
	    if(gameObject.GetComponent<Collider2D>().bounds.Intersects(colidOnBelly.GetComponent<Collider2D>().bounds)){
	        //baby active
	        babTv.SetActive(true);
	    }

        else{
	        //baby inactive
	           babTv.SetActive(false);
	    }


	
	}
}
