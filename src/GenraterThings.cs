/*
 * Picks which three of four drag items appear and gives this target one of four sprites. The round
 * finishes when a dragged item with the same sprite name touches the target. Awake chooses a
 * random start, and OnEnable then shows things[count] and advances count, so each re-enable cycles
 * the target's sprite.
 */
using UnityEngine;

public class GenraterThings : MonoBehaviour {

	public	Sprite[] things;
	public	GameObject[] DragItem;
	public	GameObject AnimThing;
	private int count;
	// Use this for initialization
	
	void Awake()
	{
		Debug.Log("Awake");
		
		// Random.Range with ints excludes the upper bound, so count is 0 to 3. For example, 3
		// shows DragItem[1], [3] and [0] and leaves DragItem[2] hidden.
		count = Random.Range(0,4);
		
		if(count == 0)
		{
			DragItem[count].SetActive(true);
			DragItem[count+1].SetActive(true);
			DragItem[count+2].SetActive(true);
		}
		if(count == 1)
		{
			DragItem[count].SetActive(true);
			DragItem[count+1].SetActive(true);
			DragItem[count+2].SetActive(true);
		}
		if(count == 2)
		{
			DragItem[count-2].SetActive(true);
			DragItem[count].SetActive(true);
			DragItem[count+1].SetActive(true);
		}
		if(count == 3)
		{
			DragItem[count-2].SetActive(true);
			DragItem[count].SetActive(true);
			DragItem[count-3].SetActive(true);
		}
	}
	
	void OnEnable()
	{
		Debug.Log("Enable");
		gameObject.GetComponent<SpriteRenderer>().sprite = things[count];
		count ++;
		// Wraps count back to 0 after things[3], so it stays a valid index for the next enable.
		if(count == 4)
		{
			count = 0;
		}
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D colid)
	{
		// Matching compares sprite names only. On a match, the dropped item is hidden, its sprite
		// is shown on AnimThing, and this target is hidden.
		if(colid.gameObject.GetComponent<SpriteRenderer>().sprite.name == gameObject.GetComponent<SpriteRenderer>().sprite.name)
		{
			colid.gameObject.SetActive(false);
			AnimThing.GetComponent<SpriteRenderer>().sprite = colid.gameObject.GetComponent<SpriteRenderer>().sprite;
			AnimThing.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
