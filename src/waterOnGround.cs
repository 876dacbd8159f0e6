/*
 * One of several puddles cleared with the broom; each fades while the broom overlaps it, and the
 * one that brings the shared count to totalItem calls checkDoneStatus.Done(2).
 */
using UnityEngine;

public class waterOnGround : MonoBehaviour {
    /// <summary>
    /// Static, so shared by all puddles; every instance's Start sets it to 0 again.
    /// </summary>
    static int countItemDone=0;
    public int totalItem;
    bool isDone = false;
	public GameObject waterBroom;
    public GameObject Hint;
    public float wipes = 3f;
    float decrement;
    float timeCount=0f;
	void Start () {
        countItemDone = 0;
        // With wipes = 3 each step removes a third of alpha, so a fully opaque puddle vanishes
        // after three steps of 0.5 s overlap.
        decrement = 1f / wipes;
    }
	
	// Update is called once per frame
	void Update () {
        if (WaterBroom.isBroomDraging && !isDone)
        {
            Hint.SetActive(true);
            if (waterBroom.GetComponent<Collider2D>().bounds.Intersects(GetComponent<Collider2D>().bounds))
            {
                // timeCount is kept when the overlap stops, so time carries over between passes.
                timeCount += Time.deltaTime;
                if (timeCount > 0.5f){
                    timeCount = 0;
                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GetComponent<SpriteRenderer>().color.a - decrement);
                    if (GetComponent<SpriteRenderer>().color.a <= 0)
                    {
                        ShowParticles.ClickCall(transform.position);
                        isDone = true;
                        countItemDone++;
                        gameObject.SetActive(false);
                        // Only the puddle whose increment reaches totalItem triggers completion.
                        if (countItemDone >= totalItem)
                        {
                            Debug.Log("Water Broom Done");
                            checkDoneStatus.Done(2);
                            ShowParticles.Celebration();
                        }
                    }
                }                
            }
        }
        else
        {
            Hint.SetActive(false);
        }

	}
}
