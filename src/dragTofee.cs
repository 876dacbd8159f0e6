/*
 * Lets the player drag a toffee from a UI slot onto a target. Pressing its collider replaces the
 * UI image with an enlarged sprite that follows the touch. Overlapping the target starts the
 * target's animation and may hide the thought cloud. On release the toffee returns to where Start
 * found it.
 */
using UnityEngine;

public class dragTofee : MonoBehaviour {

	bool detected=false;
	Vector3 initialPosition;
	Vector2 offset;
	public Sprite tofeeObjSpr;
	public GameObject mytofee;
	public GameObject thinkCloud;
	SpriteRenderer myspr;
	public GameObject tofeeObj;
	bool insideCol;
	public int mynum;
	public static int countthoughts;
	// Use this for initialization
	void Start () {
		initialPosition = transform.localPosition;
		myspr = this.GetComponent<SpriteRenderer> ();
		// insideCol true means "doit" has not yet been set in the current drag; it is set back to
		// true on release.
		insideCol = true;
	}

	// Update is called once per frame
	void Update () {
		if(Utility.isTouched())
		{
			if (!MiniController.isWinItOn && !MudController.isMiniGameOn)
			{
				if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
				{
					if(!detected)
					{
						// The offset keeps the grab point under the finger: an object at (2,1)
						// with the touch at (1.5,0.5) gives (0.5,0.5), so moving the touch to
						// (3,3) puts the object at (3.5,3.5).
						offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x, this.gameObject.transform.position.y - Utility.getPositionVector2().y);
						detected = true;
						this.gameObject.transform.localScale = new Vector3 (1.5f, 1.5f, 0f);
						myspr.enabled = true;
						mytofee.GetComponent<UnityEngine.UI.Image>().enabled = false;
						tofeeObj.GetComponent<SpriteRenderer>().sprite = tofeeObjSpr;
					}
					
				}

				if(detected)
				{
					this.gameObject.transform.position=new Vector3(Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y,transform.position.z);

					if (this.gameObject.GetComponent<Collider2D> ().bounds.Intersects (tofeeObj.GetComponent<Collider2D> ().bounds))
					{
						myspr.enabled = false;
						if(insideCol)
						{
							tofeeObj.GetComponent<Animator>().SetBool("doit",true);
						}
						insideCol = false;
						if(mynum==thinkCandy.randomNum)
						{
							thinkCloud.SetActive(false);
						}
					}
				}
				if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended) 
				{
					if(detected)
					{
						this.gameObject.transform.localScale = new Vector3 (1f, 1f, 0f);
						detected = false;
						insideCol=true;
						transform.localPosition = initialPosition;
						myspr.enabled=false;
						mytofee.GetComponent<UnityEngine.UI.Image>().enabled = true;
					}
				}
			}
		}
	}


}
