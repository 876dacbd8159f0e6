/*
 * Holds callbacks fired by the jug's Animator during the juice sequence. They start the glass
 * animation and hide the shaking jug and the fruit pieces. At the end they swap the blender view
 * for the serving view, where the glass can be dragged.
 */
using UnityEngine;

public class jugAnim : MonoBehaviour {
	public GameObject glassShake;
	public GameObject jugShake;
	public GameObject f1;
	public GameObject f2;
	public GameObject f3;
	public GameObject umbrella;
	public GameObject slush1;
	public GameObject slush2;
	public GameObject MainJuicedb;
	public GameObject iconGlass;
	public GameObject mouthCol;
	public GameObject chracter;
	public GameObject mainbar;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The methods below take no arguments and are the animation events of the jug's Animator.
	/// </summary>
	void GlassFilling()
	{
		glassShake.GetComponent<Animator>().enabled=true;
	}
	void JugBack()
	{
		this.GetComponent<Animator>().SetBool("jugin",false);
		umbrella.SetActive(true);
		// Random.Range with integer bounds excludes the upper bound, so this yields 1 or 2 and
		// each slush sprite is picked about half the time.
		int Ranslush=UnityEngine.Random.Range(1,3);
		if (Ranslush == 1) 
		{
			slush1.SetActive (true);
			slush2.SetActive (false);
		}
		else
		{
			slush2.SetActive (true);
			slush1.SetActive (false);
		}
		mouthCol.SetActive(true);
		// Disables tikforcapRibonBar and enables juiceGlassDrag on the glass icon, so from here on
		// the drag component handles it.
		iconGlass.GetComponent<tikforcapRibonBar>().enabled=false;
		iconGlass.GetComponent<juiceGlassDrag>().enabled=true;
		chracter.SetActive (true);
		mainbar.SetActive (true);
		MainJuicedb.SetActive (false);
	}
	void JugShakeUnFill()
	{
		jugShake.SetActive (false);
	}
	void FruitDisable()
	{
		f1.GetComponent<Animator>().enabled=false;
		f1.GetComponent<SpriteRenderer>().enabled=false;
		f2.GetComponent<Animator>().enabled=false;
		f2.GetComponent<SpriteRenderer>().enabled=false;
		f3.GetComponent<Animator>().enabled=false;
		f3.GetComponent<SpriteRenderer>().enabled=false;
	}
}
