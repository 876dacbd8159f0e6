/*
 * Makes an item draggable by touch: while held it shows sp faded and hides hand, and dropping it
 * on colid starts the "DressIn" and "lips" animations, shows particles at particalPos and removes
 * the item. Released elsewhere it gets its sprite back and slides home. Update reads the drag flag
 * before dragStrat changes it, so a new touch acts on the next frame.
 */
using UnityEngine;

public class DragItemForTalrorel : MonoBehaviour
{

    public GameObject colid, hand, plate, lips,partical;
    public Sprite sp,sp1;
    Vector2 offset;
    Vector3 initialPosition;
    Vector3 bagFinal, bagIni;
    bool detaced;
    float time, time1;
    bool stone;
    public bool tourch, hand1;
    public Vector3 particalPos;
    void Awake()
    {
       
        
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
            
            gameObject.GetComponent<SpriteRenderer>().sprite = sp;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.7f);
           
            hand.SetActive(false);
            

            // stone lets the drop act once per enable; OnEnable sets it back.
            if (colid.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds) && stone)
            {

                plate.GetComponent<Animator>().SetBool("DressIn", true);
                lips.GetComponent<Animator>().SetBool("lips", true);
                colid.GetComponent<SpriteRenderer>().enabled = true;
                partical.transform.position = particalPos;
                partical.SetActive(true);
                gameObject.SetActive(false);
                stone = false;
            }
        }
        if (!detaced)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sp1;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);

            time += Time.deltaTime;
            if (time < 3f)
            {
                // time grows with Time.deltaTime and Lerp clamps it to 1, so the item eases toward
                // home and lands exactly there about one second after release; at 60 fps the first
                // frame moves it about 1.7% of the way.
                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, initialPosition, time);

            }
            // Unity's Vector3 == is approximate, so this catches arrival and restarts the timer.
            if (gameObject.transform.position == initialPosition)
            {
                time = 0f;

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
                    // Keeps the grab point under the finger: object at (2, 1) touched at (1.5,
                    // 1.2) gives offset (0.5, -0.2), so a finger at (0, 0) puts it at (0.5, -0.2).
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
        initialPosition = gameObject.transform.position;
        // The sprite shown at enable becomes sp1, replacing any Inspector value, and is put back
        // after each release.
        sp1 = gameObject.GetComponent<SpriteRenderer>().sprite;
        stone = true;
        detaced = false;
    }
}
