using UnityEngine;

public class MadicenStart : MonoBehaviour {
    public GameObject madicen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Clicking only ever activates madicen. Nothing in this class turns it off, so repeat
        // clicks change nothing.
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            madicen.SetActive(true);
        }
	}
}
