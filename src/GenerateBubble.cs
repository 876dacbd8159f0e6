/*
 * Spawns bubble prefabs at random positionX columns, stepping upward from the camera's start
 * height; the height persists, so each batch continues above the last.
 */
using UnityEngine;

public class GenerateBubble : MonoBehaviour {
		
	public GameObject bubblePrefab;

	private Transform cameraTransform;
	
	private float positionY;

	public float[] positionX;

	private Vector3 GPosition;
		
		// Use this for initialization
		void Start () {
		
		cameraTransform = Camera.main.transform;
		
		positionY = cameraTransform.position.y;
		
		ItemGeneration (-1, 4);
		
		}
		
		// Update is called once per frame
		void Update () {
					
		}

	public void ItemGeneration(int min, int Max){
		
		// 5 to 9 bubbles, as the integer max is excluded.
		int i = Random.Range (5,10);
		
		for (int c = 0; c < i; c++) {
			
			// Steps are min to Max-1, so Start's (-1, 4) gives -1 to 3.
			positionY+= Random.Range (min, Max);
			
			GPosition = new Vector3 (positionX [Random.Range (0,  positionX.Length)], positionY, 0.0f);
			
			Instantiate (bubblePrefab, GPosition, transform.rotation);
			
		}
		
	}
		
	}
