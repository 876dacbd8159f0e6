using UnityEngine;

public class changeHat : MonoBehaviour {
	
	public GameObject hat;
	public Sprite newHat;
	public int index;
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
		
	}
	
	/// <summary>
	/// This method has no click check of its own, so it acts on every call.
	/// </summary>
	public void ActiveHat()
	{
		{	
				if(AppController.isSound)
			{
				GetComponent<AudioSource>().Play();
			}
		// Records the choice in hatNumber and shows newHat at once.
		AppController.hatNumber = index;
		hat.GetComponent<SpriteRenderer>().sprite = newHat;
		}
	}
	
}
