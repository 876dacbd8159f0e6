/*
 * Lays out nine stones upward from the camera's start height, each a random prefab at a random
 * stonePositionX column with hurdle children enabled by level, then puts the ending marker above
 * them. Later it starts a GenerateBubble batch on this object whenever a background tile wraps.
 */
using UnityEngine;

public class GeneratingStone : MonoBehaviour {

	public GameObject[] stonePrefab;

	private Transform cameraTransform;
	
	private float stonePositionY;
	
	private Vector3 stonePosition;

	private int stoneNo;

	public float[] stonePositionX;

	/// <summary>
	/// Set by BackgroundRepeater and cleared in Update after one bubble batch, so several wraps in
	/// one frame yield a single batch.
	/// </summary>
	public static bool isBackChange = false;

	/// <summary>
	/// Extra hurdle children to enable per stone; it stays 0 for level numbers outside 1 to 9.
	/// </summary>
	private int totelHurdle;

	public Vector3[] hurdlePos;

	public GameObject ending;
	
	// Use this for initialization
	void Start () {
		
		cameraTransform = Camera.main.transform;
		
		stonePositionY = cameraTransform.position.y;

		if(MiniController.levelNo == 1 || MiniController.levelNo == 2){
			totelHurdle = 0;
		}	
		else if(MiniController.levelNo == 3 || MiniController.levelNo == 4){
			totelHurdle = 1;
		}
		else if(MiniController.levelNo == 5 || MiniController.levelNo == 6){
			totelHurdle = 2;
		}
		else if(MiniController.levelNo == 7 || MiniController.levelNo == 8 || MiniController.levelNo == 9){
			totelHurdle = 3;
		}
	
		// Integer Random.Range excludes the max, so (6, 7) always steps 6 and (5, 6) always 5:
		// stones land at camera y plus 6, 11, 16 and so on up to 46.
		ItemGeneration (6, 7);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		ItemGeneration (5, 6);

		// Likewise always 8, putting the ending at x 0, 8 above the last stone.
		stonePositionY += Random.Range (8, 9);
		
		stonePosition = new Vector3 (0, stonePositionY, 0);

		ending.transform.position = stonePosition;

	}
	
	// Update is called once per frame
	void Update () {		

		if (isBackChange) {

			GetComponent<GenerateBubble> ().ItemGeneration(5, 12);

			isBackChange = false;
		}
	}

	/// <summary>
	/// Every branch steps the height and spawns one stone the same way; they differ only in
	/// enabling children 0 through totelHurdle, so each prefab needs at least totelHurdle + 1
	/// children. For level 5, children 0, 1 and 2 are enabled.
	/// </summary>
	void ItemGeneration (int min, int Max) {

		if (totelHurdle == 0) {
			stonePositionY += Random.Range (min, Max);
			
			stonePosition = new Vector3 (stonePositionX [Random.Range (0, stonePositionX.Length)], stonePositionY, 0);

			GameObject ob1 = (GameObject)Instantiate (stonePrefab [Random.Range (0, stonePrefab.Length)], stonePosition, transform.rotation);
			
			ob1.transform.GetChild (0).gameObject.SetActive (true);

		}
		else if (totelHurdle == 1) {
			stonePositionY += Random.Range (min, Max);
			
			stonePosition = new Vector3 (stonePositionX [Random.Range (0, stonePositionX.Length)], stonePositionY, 0);
			
			GameObject ob1 = (GameObject)Instantiate (stonePrefab [Random.Range (0, stonePrefab.Length)], stonePosition, transform.rotation);
			
			ob1.transform.GetChild (0).gameObject.SetActive (true);
			
			
			ob1.transform.GetChild (1).gameObject.SetActive (true);

		}
		else if (totelHurdle == 2) {
			stonePositionY += Random.Range (min, Max);
			
			stonePosition = new Vector3 (stonePositionX [Random.Range (0, stonePositionX.Length)], stonePositionY, 0);
			
			GameObject ob1 = (GameObject)Instantiate (stonePrefab [Random.Range (0, stonePrefab.Length)], stonePosition, transform.rotation);
			
			ob1.transform.GetChild (0).gameObject.SetActive (true);
			
			
			ob1.transform.GetChild (1).gameObject.SetActive (true);
			ob1.transform.GetChild (2).gameObject.SetActive (true);

		}
		else if (totelHurdle == 3) {
			stonePositionY += Random.Range (min, Max);
			
			stonePosition = new Vector3 (stonePositionX [Random.Range (0, stonePositionX.Length)], stonePositionY, 0);
			
			GameObject ob1 = (GameObject)Instantiate (stonePrefab [Random.Range (0, stonePrefab.Length)], stonePosition, transform.rotation);
			
			ob1.transform.GetChild (0).gameObject.SetActive (true);
			
			
			ob1.transform.GetChild (1).gameObject.SetActive (true);
			ob1.transform.GetChild (2).gameObject.SetActive (true);
			ob1.transform.GetChild (3).gameObject.SetActive (true);

		}

	}
}
