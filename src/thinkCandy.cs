using UnityEngine;

public class thinkCandy : MonoBehaviour {

	public Sprite[] candyInThought;
	public static int randomNum;
	public GameObject thoughtCandy;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable()
	{
		// The int overload excludes the max, giving 0..20, so candyInThought needs 21 sprites.
		randomNum = Random.Range (0, 21);
		thoughtCandy.GetComponent<SpriteRenderer> ().sprite = candyInThought [randomNum];
	}
}
