using UnityEngine;

public class ListForTalrorel : MonoBehaviour {
    public GameObject list, cross;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Clicking this object shows list and clicking cross hides it; both are checked every
        // frame.
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            list.SetActive(true);
        }
        if (Utility.isClicked_2D(cross.GetComponent<Collider2D>()))
        {
            list.SetActive(false);

        }
	}
}
