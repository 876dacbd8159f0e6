using UnityEngine;

/// <summary>
/// Holds a prompt object and a DragItemsForTalrorel reference.
/// </summary>
public class enableDragScript : MonoBehaviour {

	
	public GameObject winIt;
	public DragItemsForTalrorel dragging;
	
	void Start () {
	
	}
	
	void Update () {
		if(Utility.isClicked_2D(gameObject.GetComponent<Collider2D>())){
		}
	}
}
