/*
 * Another touch-drag item: while held it grows to full scale and can show a cutter hand or a torch
 * child, and dropping it on colid either lights colid's first child for torch items or activates
 * colid with a "run" trigger, then shows tick and removes itself. Released anywhere else it slides
 * back, shrinks to 0.6 and hides the torch child.
 */
using UnityEngine;

public class DragItemsForTalrorel : MonoBehaviour
{

    public GameObject colid, hand,tick;
    Vector2 offset;
    Vector3 initialPosition;
    Vector3 bagFinal, bagIni;
    bool detaced;
    float time,time1;
    bool stone;
    public bool tourch,hand1,dressCheck;
    void Awake()
    {
         // The home point is taken once in Awake, so it is the position at load, not at each
         // enable.
         initialPosition = gameObject.transform.position;
        // stone is set only here, so an item that has been dropped once will not act on colid
        // again even if re-enabled; OnEnable only clears the drag flag.
        stone = true;
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    { 
        if (detaced)
        {

            gameObject.transform.localScale = new Vector3(1f,1f,1f);
            if (hand1)
            {
                hand.GetComponent<Animator>().SetBool("cutter", true);
                hand.SetActive(true);
            }

            if (tourch)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }

            if (colid.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds) && stone)
            {
                if(hand1){
                    hand.GetComponent<Animator>().SetBool("cutter", false);
                    hand.transform.position = new Vector3(-0.21f, 0f, 0f);
                    hand.SetActive(false);
                    // Clearing hand1 stops this item from showing or resetting the cutter hand
                    // again.
                    hand1 = false;
                }
                if(tourch){
                    colid.transform.GetChild(0).gameObject.SetActive(true);
                }
                if (!tourch)
                {
                    colid.SetActive(true);
                    colid.GetComponent<Animator>().SetTrigger("run");
                }
                stone = false;
                // With dressCheck set, no tick is shown on this drop.
                if (!dressCheck)
                {
                    tick.SetActive(true);
                }
                gameObject.SetActive(false);
            }
        }
        if (!detaced)
        {
            // Runs on every frame the item is not held, so the hand stays hidden and at its reset
            // point while idle.
            if (hand1)
            {
                hand.GetComponent<Animator>().SetBool("cutter", false);
                hand.transform.position = new Vector3(-0.21f, 0f, 0f);
                hand.SetActive(false);
            }
            time += Time.deltaTime;
            if (time < 3f)
            {
                // Lerp clamps time at 1, so the item is back home about one second after release.
                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, initialPosition, time);

            }
            if (gameObject.transform.position == initialPosition)
            {
                time = 0f;
                // Resting items sit at 0.6 scale; grabbing sets them to 1.
                gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                if (tourch)
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }


        }
        dragStrat(gameObject);
    }
    void dragStrat(GameObject play)
    {
        if (Utility.isTouched())
        {
            if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
            {
                if (play.GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
                {
                    offset = new Vector2(play.transform.position.x - Utility.getPositionVector2().x, play.transform.position.y - Utility.getPositionVector2().y);
                    detaced = true;
                }
            }
            if (detaced)
            {
                play.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y);
            }
        }
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended)
        {
            if (detaced)
            {
                detaced = false;

            }
        }

    }
    void OnEnable()
    {
        detaced = false;

    }
}
