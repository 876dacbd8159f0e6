/*
 * Sets this object's sprite and local position from AppController.momSelected, which indexes both
 * allCharacters and allPos, so both arrays need an entry for every selectable index. Selection 1
 * also changes the lip layout, and a box collider is added only when isHavingColldier is set.
 */
using UnityEngine;

public class activeCharacter : MonoBehaviour {

	public Sprite[] allCharacters;
	public Vector3[] allPos;
	public GameObject lips;
	public GameObject lip2;
	public Vector3[] lipsPos;
	public bool isHavingColldier;
	// Use this for initialization
	void Awake () {
		
		if(AppController.momSelected == 1)
		{
			lip2.SetActive(false);
			lips.transform.localPosition = lipsPos[0];
		}
		
		GetComponent<SpriteRenderer>().sprite = allCharacters[AppController.momSelected];
		transform.localPosition = allPos[AppController.momSelected];
		
		if(isHavingColldier)
		{
			gameObject.AddComponent<BoxCollider2D>();
		}
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
		
	}
}
