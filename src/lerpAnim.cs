/*
 * On each enable the object restarts at zero scale. Each frame it then moves from capClick.iniPos
 * toward wareAble while growing to full size, copies its sprite onto wareAble, and finally
 * deactivates itself.
 */
using UnityEngine;

public class lerpAnim : MonoBehaviour {

	public GameObject wareAble;
	public GameObject partical;
	public Vector3 pos;
	float time;
	public bool test;
	public bool test1;
	// Use this for initialization
	void OnEnable()
	{
		time = 0f;
		this.transform.localPosition = new Vector3 (-3.41f,0f,0f);
		this.transform.localScale=new Vector3(0f,0f,0f);
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// time grows by a fixed 0.07 per frame rather than by elapsed seconds; Lerp clamps at 1,
		// so the object arrives after about 15 frames and ends after about 29.
		time += 0.07f;
		if(time<2)
		{
			if (AppController.isSound) {
				if (!GetComponent<AudioSource> ().isPlaying) {
					GetComponent<AudioSource> ().Play ();
				}
			}
			this.transform.position = Vector3.Lerp(capClick.iniPos, wareAble.transform.position, time);// from, to, over time);
			this.transform.localScale=Vector3.Lerp(new Vector3(0f,0f,0f), new Vector3(1f,1f,1f), time);

		}
		if (time > 1)
		{
			if(test)
			{
				partical.SetActive(true);
			}
			if(test1)
			{
				partical.SetActive(true);
				partical.transform.position=pos;
			}
			wareAble.GetComponent<SpriteRenderer>().sprite=this.gameObject.GetComponent<SpriteRenderer>().sprite;
		}
		if(time>2)
		{
			this.gameObject.SetActive(false);
		}
	}
}
