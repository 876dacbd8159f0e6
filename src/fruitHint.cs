/*
 * Each time the object is enabled, it shows one of three fixed fruit-and-juice hint combinations,
 * cycling through them in order.
 */
using UnityEngine;

public class fruitHint : MonoBehaviour {
	public Sprite[] fruitForHint;
	public Sprite[] juiceInglass;
	public Sprite[] juiceInJug;
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject Juiceinjug;
	public GameObject juiceinglass;
	/// <summary>
	/// The counter is shared by every instance and never reset here, so the cycle continues across
	/// enables: 0 shows the first combination, 1 the second, and 2 the third, then it wraps back to
	/// 0.
	/// </summary>
	public static int hintcount;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable(){
		// A value outside 0 to 2 matches no branch and leaves the sprites unchanged; the fruit
		// array needs at least six entries and each juice array three.
		if (hintcount == 0) {
			item1.GetComponent<SpriteRenderer>().sprite=fruitForHint[2];
			item2.GetComponent<SpriteRenderer>().sprite=fruitForHint[5];
			item3.GetComponent<SpriteRenderer>().sprite=fruitForHint[0];
			juiceinglass.GetComponent<SpriteRenderer>().sprite=juiceInglass[0];
			Juiceinjug.GetComponent<SpriteRenderer>().sprite=juiceInJug[0];
			hintcount++;
		} else if (hintcount == 1)
		{
			item1.GetComponent<SpriteRenderer>().sprite=fruitForHint[3];
			item2.GetComponent<SpriteRenderer>().sprite=fruitForHint[1];
			item3.GetComponent<SpriteRenderer>().sprite=fruitForHint[4];
			juiceinglass.GetComponent<SpriteRenderer>().sprite=juiceInglass[1];
			Juiceinjug.GetComponent<SpriteRenderer>().sprite=juiceInJug[1];
			hintcount++;
		} else if (hintcount == 2)
		{
			item1.GetComponent<SpriteRenderer>().sprite=fruitForHint[2];
			item2.GetComponent<SpriteRenderer>().sprite=fruitForHint[3];
			item3.GetComponent<SpriteRenderer>().sprite=fruitForHint[5];
			juiceinglass.GetComponent<SpriteRenderer>().sprite=juiceInglass[2];
			Juiceinjug.GetComponent<SpriteRenderer>().sprite=juiceInJug[2];
			hintcount=0;
		}

	}
}
