/*
 * Touch-drag item for one drop target: picking it up dismisses the torch hint hand once, and
 * dropping it on colid while colid's collider is enabled shows animObject, disables that collider
 * and deactivates this item. Released elsewhere it slides back to its load position; being
 * disabled also puts it back there.
 */
using UnityEngine;

public class MadicenItemDrag : MonoBehaviour
{
    public LayerMask myLayer;

    public GameObject colid, animObject,hand;
    Vector2 offset;
    Vector3 initialPosition;
    bool detaced;
    float time, time1;
    bool stone;
    public bool child,hand1;

    void Awake()
    {
        initialPosition = gameObject.transform.position;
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
            if (hand1)
            {
                hand.GetComponent<Animator>().SetBool("torch", false);
                hand.transform.position = new Vector3(-0.21f, 0f, 0f);
                // hand1 is cleared so the hint is dismissed only on the first pickup.
                hand1 = false;
                hand.SetActive(false);
            }
            if (child)
            {
                
            }
            // The collider's enabled flag acts as a one-time lock: once disabled here, this drop
            // cannot fire again until something enables it.
            if (colid.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds) && colid.GetComponent<Collider2D>().enabled)
            {
                animObject.SetActive(true);
                colid.GetComponent<Collider2D>().enabled = false;
                // Clearing the drag flag before deactivation means a re-enabled item starts idle
                // instead of following the finger.
                detaced = false;
                gameObject.SetActive(false);

             

            }
        }
        if (!detaced)
        {

            time += Time.deltaTime;
            if (time < 3f)
            {
                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, initialPosition, time);

            }
            if (gameObject.transform.position == initialPosition)
            {
                time = 0f;
                if (child)
                {
                    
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

    void OnDisable()
    {
        // Runs on every disable, including right after a successful drop, so the item reappears at
        // home.
        gameObject.transform.position = initialPosition;
    }
}
